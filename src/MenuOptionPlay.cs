/*
 * Drives an option panel built from UI Buttons whose choices persist in PlayerPrefs. Start first
 * runs SetBegin, which writes defaults for any unset key and paints each button with the open or
 * closed sprite, and only then attaches the click listeners. The controller type behaves like a
 * radio group: exactly one of touch, gamepad and sensor can be stored, and each handler sets the
 * chosen button open and the other two closed. Music and sound effects are independent on/off
 * toggles that flip the stored value and the sprite together. Both back handlers restore
 * Time.timeScale to 1: ClickBack closes the panel, while ClickBackMenu loads the "Begin" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuOptionPlay : MonoBehaviour {
	
	public Button back;
	/// <summary>
	/// These five buttons are used without null checks in Start and SetBegin, so each one must be
	/// assigned in the Inspector.
	/// </summary>
	public Button btTouch, btGamepad, btMusicBg, btSoundFx,btSensor;
	public GameObject optionPanel;

	/// <summary>
	/// openSprite marks a selected or enabled option and closeSprite marks an unselected or
	/// disabled one.
	/// </summary>
	public Sprite closeSprite, openSprite;
	void Start () {
		// SetBegin runs before the listeners are added, so the sprites already match the stored
		// settings before any click can happen.
		SetBegin ();
		// Only back is optional. If it is unassigned, no listener is attached for it.
		if(back){
			back.onClick.AddListener(ClickBack);
		}
		btTouch.onClick.AddListener (ClickTouch);
		btSensor.onClick.AddListener (ClickSensor);
		btGamepad.onClick.AddListener (ClickGamepad);
		btMusicBg.onClick.AddListener (ClickMusicBg);
		btSoundFx.onClick.AddListener (ClickSoundFx);

	}


	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, and none of the MyConstan values is 0. A
	/// stored 0 therefore means "never set", and it is replaced by touch control, music on or sound
	/// on.
	/// </summary>
	void SetBegin(){
        if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) == 0) {
            PlayerPrefs.SetInt(MyConstan.Key_TypeController, MyConstan.Value_TypeController_Touch);
		}

		if (PlayerPrefs.GetInt(MyConstan.Key_Music_Bg) == 0) {
            PlayerPrefs.SetInt(MyConstan.Key_Music_Bg, MyConstan.Value_music_bg_on);
		}

		if (PlayerPrefs.GetInt(MyConstan.Key_SoundFx) == 0) {
            PlayerPrefs.SetInt(MyConstan.Key_SoundFx, MyConstan.Value_sound_fx_on);
		}


        // The else-if chain sets the controller sprites only for the values 1, 2 and 3. Any other
        // stored number leaves the three controller buttons with their current sprites.
        if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) == MyConstan.Value_TypeController_Touch) {
			btTouch.GetComponent<Image>().sprite = openSprite;
			btGamepad.GetComponent<Image>().sprite = closeSprite;
			btSensor.GetComponent<Image>().sprite = closeSprite;
        } else if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) == MyConstan.Value_TypeController_GamePad) {
			btTouch.GetComponent<Image>().sprite = closeSprite;
			btGamepad.GetComponent<Image>().sprite = openSprite;
			btSensor.GetComponent<Image>().sprite = closeSprite;
        } else if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) == MyConstan.Value_TypeController_Sensor) {
			btTouch.GetComponent<Image>().sprite = closeSprite;
			btGamepad.GetComponent<Image>().sprite = closeSprite;
			btSensor.GetComponent<Image>().sprite = openSprite;
		}

        if (PlayerPrefs.GetInt(MyConstan.Key_Music_Bg) == MyConstan.Value_music_bg_on) {
			btMusicBg.GetComponent<Image>().sprite = openSprite;
		} else {
			btMusicBg.GetComponent<Image>().sprite = closeSprite;
		}

        if (PlayerPrefs.GetInt(MyConstan.Key_SoundFx) == MyConstan.Value_sound_fx_on) {
			btSoundFx.GetComponent<Image>().sprite = openSprite;
		} else {
			btSoundFx.GetComponent<Image>().sprite = closeSprite;
		}

	}

	/// <summary>
	/// The guard skips the write when touch is already selected, so clicking it again changes
	/// nothing. ClickSensor and ClickGamepad follow the same pattern for their values.
	/// </summary>
	public void ClickTouch(){
		 
        if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) != MyConstan.Value_TypeController_Touch) {
            PlayerPrefs.SetInt(MyConstan.Key_TypeController, MyConstan.Value_TypeController_Touch);
			btTouch.GetComponent<Image>().sprite = openSprite;
			btGamepad.GetComponent<Image>().sprite = closeSprite;
			btSensor.GetComponent<Image>().sprite = closeSprite;
		}
	}

	public void ClickSensor(){
        if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) != MyConstan.Value_TypeController_Sensor) {
            PlayerPrefs.SetInt(MyConstan.Key_TypeController, MyConstan.Value_TypeController_Sensor);
			btTouch.GetComponent<Image>().sprite = closeSprite;
			btGamepad.GetComponent<Image>().sprite = closeSprite;
			btSensor.GetComponent<Image>().sprite = openSprite;
		}
	}

	public void ClickGamepad(){
        if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) != MyConstan.Value_TypeController_GamePad) {
            PlayerPrefs.SetInt(MyConstan.Key_TypeController, MyConstan.Value_TypeController_GamePad);
			btTouch.GetComponent<Image>().sprite = closeSprite;
			btGamepad.GetComponent<Image>().sprite = openSprite;
			btSensor.GetComponent<Image>().sprite = closeSprite;
		}
	}



	/// <summary>
	/// This tests for "off" and otherwise writes "off". Any stored value other than 2 (off),
	/// including 0, therefore switches music off.
	/// </summary>
	public void ClickMusicBg(){
        if (PlayerPrefs.GetInt(MyConstan.Key_Music_Bg) == MyConstan.Value_music_bg_off) {
            PlayerPrefs.SetInt(MyConstan.Key_Music_Bg, MyConstan.Value_music_bg_on);
			btMusicBg.GetComponent<Image>().sprite = openSprite;
		} else {
            PlayerPrefs.SetInt(MyConstan.Key_Music_Bg, MyConstan.Value_music_bg_off);
			btMusicBg.GetComponent<Image>().sprite = closeSprite;
		}
	}

	/// <summary>
	/// Unlike the music toggle, this tests for "on". Any value other than 1, such as 0, switches
	/// sound effects on.
	/// </summary>
	public void ClickSoundFx(){
        if (PlayerPrefs.GetInt(MyConstan.Key_SoundFx) == MyConstan.Value_sound_fx_on) {
            PlayerPrefs.SetInt(MyConstan.Key_SoundFx, MyConstan.Value_sound_fx_off);
			btSoundFx.GetComponent<Image>().sprite = closeSprite;
		} else {
            PlayerPrefs.SetInt(MyConstan.Key_SoundFx, MyConstan.Value_sound_fx_on);
			btSoundFx.GetComponent<Image>().sprite = openSprite;
		}
	}

	public void ClickBack(){
		// The game may have been frozen with timeScale 0, for example by a pause menu, so it is
		// resumed before the panel closes.
		Time.timeScale = 1;

        // The scene must contain an object named "Player" with a FishJoystick component. Its
        // joystick object is shown only when the stored controller is gamepad and hidden for
        // touch, sensor or any other value.
        if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) == MyConstan.Value_TypeController_GamePad) {
			GameObject.Find("Player").GetComponent<FishJoystick>().joystick.gameObject.SetActive(true);
		}else{
			GameObject.Find("Player").GetComponent<FishJoystick>().joystick.gameObject.SetActive(false);
		}

		optionPanel.SetActive (false);

	}

	/// <summary>
	/// Resets timeScale before the scene load so that the next scene does not start frozen.
	/// </summary>
	public void ClickBackMenu(){
		Time.timeScale = 1;
		Application.LoadLevel ("Begin");
	}
}
