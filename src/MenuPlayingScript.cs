/*
 * Acts as a pause button in world space. It polls for taps on its own Collider2D, plays the button
 * sound if enabled, and freezes the game with Time.timeScale 0 while showing the pause popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPlayingScript : MonoBehaviour {

	public bool isPause;
	public GameObject pausePopUp;

	private float time,timeRemoveAd;
	// Use this for initialization
	void Awake(){
		
	}
	void Start () {
		// Each scene using this starts unpaused, even if it was loaded while timeScale was 0.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {

		// Time.deltaTime is 0 while timeScale is 0, so time stops growing during a pause.
		time+=Time.deltaTime;
		if(Input.GetMouseButtonDown(0))
		{
			var mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 mousePos2D = new Vector2(mousePos.x, mousePos.y);
			
			if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(mousePos2D))//checking if game object is being tapped
			{
                if (PlayerPrefs.GetInt(MyConstan.Key_SoundFx) == MyConstan.Value_sound_fx_on) {
					SoundEffectsHelper.Instance.MakeButtonSound ();
				}

                // A pause happens only if the game is running and the GameManager on "Scripts" has
                // not ended the game. A second tap while paused therefore does nothing.
                if (Time.timeScale > 0 && !GameObject.Find("Scripts").GetComponent<GameManager>().endGame) {
					Time.timeScale = 0;
					pausePopUp.SetActive (true);
				}
			}
		}
	}

}
