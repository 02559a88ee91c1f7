using UnityEngine;

/// <summary>
/// On the object "Sounds": the looping background music, played only while music_bg is on (1).
/// </summary>
public class SoundScript : MonoBehaviour {

	public void SetBeginSound(){
		AudioSource music = GetComponent<AudioSource>();
		if (PlayerPrefs.GetInt(MyConstan.Key_Music_Bg) == MyConstan.Value_music_bg_on) {
			music.loop = true;
			music.Play();
		} else {
			music.Stop();
		}
	}
}
