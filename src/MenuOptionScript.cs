/*
 * Runs a settings screen made of world-space sprites instead of UI Buttons, storing the same
 * PlayerPrefs keys as the button-based option panel. Start writes defaults for any unset key and
 * then calls SetBegin to paint each object's SpriteRenderer with the open or closed sprite. Clicks
 * are not delivered by events. Update polls for a left-click, converts the screen position to
 * world space and asks Physics2D for the collider at that point. It then compares that collider
 * with each button object's Collider2D. A matching tap plays the button sound if sound effects are
 * on, then updates the stored setting and the sprites, or returns to the "Begin" scene for the
 * back object.
 */
using UnityEngine;

public class MenuOptionScript : MonoBehaviour {

	public GameObject btTouch,btGamepad,btSensor,btMusicBg,btSoundFx,btBack;
	public Sprite closeSprite,openSprite;
	public int type;

	// Use this for initialization
	void Start () {
        // A stored 0 is PlayerPrefs' default for a missing key. None of the setting values is 0,
        // so these three checks seed touch control, music on and sound on on the first run.
        if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) == 0) {
            PlayerPrefs.SetInt(MyConstan.Key_TypeController, MyConstan.Value_TypeController_Touch);
		}

		if (PlayerPrefs.GetInt(MyConstan.Key_Music_Bg) == 0) {
            PlayerPrefs.SetInt(MyConstan.Key_Music_Bg, MyConstan.Value_music_bg_on);
		}

		if (PlayerPrefs.GetInt(MyConstan.Key_SoundFx) == 0) {
            PlayerPrefs.SetInt(MyConstan.Key_SoundFx, MyConstan.Value_sound_fx_on);
		}

		// Called after the defaults are written, so every key it reads holds a real setting value.
		SetBegin ();
	}

	// Update is called once per frame
	void Update () {
		// GetMouseButtonDown is true only in the frame the press starts, so holding the button
		// down does not repeat the action.
		if(Input.GetMouseButtonDown(0))
		{
			// ScreenToWorldPoint uses the main camera. Only x and y are kept because OverlapPoint
			// works in 2D.
			var mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 mousePos2D = new Vector2(mousePos.x, mousePos.y);
			// OverlapPoint returns a single collider or null. When colliders overlap at the tap
			// point, the returned one decides which button reacts.
			if(btTouch.GetComponent<Collider2D>() == Physics2D.OverlapPoint(mousePos2D))//checking if game object is being tapped
				{
					PlaySoundButton ();
                // The guard makes tapping the already selected controller only play the sound,
                // with no sprite or preference change. The gamepad and sensor branches below work
                // the same way for their values.
                if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) != MyConstan.Value_TypeController_Touch) {
						SetImage (btTouch, openSprite);
						SetImage (btGamepad, closeSprite);
						SetImage (btSensor, closeSprite);
                    PlayerPrefs.SetInt(MyConstan.Key_TypeController, MyConstan.Value_TypeController_Touch);
				}
			}

			if(btGamepad.GetComponent<Collider2D>() == Physics2D.OverlapPoint(mousePos2D))//checking if game object is being tapped
				{
					PlaySoundButton ();
                if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) != MyConstan.Value_TypeController_GamePad) {
						SetImage (btTouch, closeSprite);
						SetImage (btGamepad, openSprite);
						SetImage (btSensor, closeSprite);
                    PlayerPrefs.SetInt(MyConstan.Key_TypeController, MyConstan.Value_TypeController_GamePad);
				}

			}
			if(btSensor.GetComponent<Collider2D>() == Physics2D.OverlapPoint(mousePos2D))//checking if game object is being tapped
				{
					PlaySoundButton ();
                if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) != MyConstan.Value_TypeController_Sensor) {
						SetImage (btTouch, closeSprite);
						SetImage (btGamepad, closeSprite);
						SetImage (btSensor, openSprite);
                    PlayerPrefs.SetInt(MyConstan.Key_TypeController, MyConstan.Value_TypeController_Sensor);
				}
			}
			// Any stored value other than 1 (on), whether 2 or an unset 0, switches music on. Only
			// an exact 1 switches it off.
			if(btMusicBg.GetComponent<Collider2D>() == Physics2D.OverlapPoint(mousePos2D))//checking if game object is being tapped
				{
					PlaySoundButton ();
                if (PlayerPrefs.GetInt(MyConstan.Key_Music_Bg) != MyConstan.Value_music_bg_on) {
						SetImage (btMusicBg, openSprite);
                    PlayerPrefs.SetInt(MyConstan.Key_Music_Bg, MyConstan.Value_music_bg_on);
					} else {
						SetImage (btMusicBg, closeSprite);
                    PlayerPrefs.SetInt(MyConstan.Key_Music_Bg, MyConstan.Value_music_bg_off);
				}
			}
			if(btSoundFx.GetComponent<Collider2D>() == Physics2D.OverlapPoint(mousePos2D))//checking if game object is being tapped
				{
					PlaySoundButton ();
                // Uses the same rule as music: only an exact 1 turns sound effects off, and
                // anything else turns them on.
                if (PlayerPrefs.GetInt(MyConstan.Key_SoundFx) != MyConstan.Value_sound_fx_on) {
						SetImage (btSoundFx, openSprite);
                    PlayerPrefs.SetInt(MyConstan.Key_SoundFx, MyConstan.Value_sound_fx_on);
					} else {
						SetImage (btSoundFx, closeSprite);
                    PlayerPrefs.SetInt(MyConstan.Key_SoundFx, MyConstan.Value_sound_fx_off);
				}
			}
			// The button sound is requested before the scene change. The new scene is loaded
			// directly from this frame.
			if(btBack.GetComponent<Collider2D>() == Physics2D.OverlapPoint(mousePos2D))//checking if game object is being tapped
				{
					PlaySoundButton ();
					Application.LoadLevel ("Begin");
			}
		}
	}

	/// <summary>
	/// Reads the preference on every call, so a sound toggle made in the same tap takes effect
	/// immediately. Turning sound on makes that tap's own click audible.
	/// </summary>
	void PlaySoundButton(){
        if (PlayerPrefs.GetInt(MyConstan.Key_SoundFx) == MyConstan.Value_sound_fx_on) {
			SoundEffectsHelper.Instance.MakeButtonSound ();
		}
	}

	/// <summary>
	/// Each button has its own if/else, so an unexpected controller value, for example 5, leaves
	/// all three controller buttons closed.
	/// </summary>
	void SetBegin(){
        if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) == MyConstan.Value_TypeController_Touch) {
			SetImage (btTouch, openSprite);
		} else {
			SetImage (btTouch, closeSprite);
		}

        if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) == MyConstan.Value_TypeController_GamePad) {
			SetImage (btGamepad, openSprite);
		} else {
			SetImage (btGamepad, closeSprite);
		}

        if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) == MyConstan.Value_TypeController_Sensor) {
			SetImage (btSensor, openSprite);
		} else {
			SetImage (btSensor, closeSprite);
		}

        if (PlayerPrefs.GetInt(MyConstan.Key_Music_Bg) == MyConstan.Value_music_bg_on) {
			SetImage (btMusicBg, openSprite);
		} else {
			SetImage (btMusicBg, closeSprite);
		}

        if (PlayerPrefs.GetInt(MyConstan.Key_SoundFx) == MyConstan.Value_sound_fx_on) {
			SetImage (btSoundFx, openSprite);
		} else {
			SetImage (btSoundFx, closeSprite);
		}
	}

	/// <summary>
	/// Each button object needs a SpriteRenderer component, because the sprite is set on it
	/// directly.
	/// </summary>
	void SetImage(GameObject obj,Sprite sprite){
		obj.GetComponent<SpriteRenderer> ().sprite = sprite;
	}
}
