/*
 * One clip field per game sound, and a static Instance set in Awake that other scripts call a
 * MakeXSound method on; each of those methods passes its own clip to MakeSound. Awake overwrites
 * Instance without checking for an earlier one, so callers reach whichever helper woke last.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sound effects; each MakeXSound plays its clip through the AudioSource here.
/// </summary>
public class SoundEffectsHelper : MonoBehaviour {
	public static SoundEffectsHelper Instance;

	public AudioClip thaCaXuongNuocSound;
	public AudioClip dopMoiCaSound;
	public AudioClip biDopSound;
	public AudioClip bienHinhSound;
	public AudioClip gameWinSound;
	public AudioClip gameLoseSound;
	public AudioClip dopMoiItemSound;
	public AudioClip eatItem1UpSound;
	public AudioClip samSetBgSound;
	public AudioClip eatItemUpSpeedSound;
	public AudioClip moveSound;
	public AudioClip buttonSound;

	void Awake () {
		Instance = this;
	}

	public void MakeThaCaXuongNuocSound(){
		MakeSound(thaCaXuongNuocSound);
	}
	public void MakeDopMoiCaSound(){
		MakeSound(dopMoiCaSound);
	}
	public void MakeBiDopSound(){
		MakeSound(biDopSound);
	}
	public void MakeBienHinhSound(){
		MakeSound(bienHinhSound);
	}
	public void MakeGameWinSound(){
		MakeSound(gameWinSound);
	}
	public void MakeGameLoseSound(){
		MakeSound(gameLoseSound);
	}
	public void MakeDopMoiItemSound(){
		MakeSound(dopMoiItemSound);
	}
	public void MakeEatItem1UpSound(){
		MakeSound(eatItem1UpSound);
	}
	public void MakeSamSetBgSound(){
		MakeSound(samSetBgSound);
	}
	public void MakeEatItemUpSpeedSound(){
		MakeSound(eatItemUpSpeedSound);
	}
	public void MakeMoveSound(){
		MakeSound(moveSound);
	}
	public void MakeButtonSound(){
		MakeSound(buttonSound);
	}

	/// <summary>
	/// PlayOneShot lets clips overlap instead of cutting off the one already playing. The
	/// AudioSource must sit on this same object, because GetComponent gives null otherwise and the
	/// call throws.
	/// </summary>
	void MakeSound(AudioClip clip){
		GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
