/*
 * Sets up the start menu: on first run it fills in default control, music, sound and language
 * preferences, then shows the chosen language's flag on the language button. The language buttons
 * only toggle the scroll view, and the remaining handlers load scenes, request ads and send
 * analytics events. PlayGame waits 0.3 seconds in a coroutine before loading the map scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MenuBeginScript : MonoBehaviour {
	public int numberButton;
	public Button btSetLanguage;
	public Button btCloseLanguage;
	public Button btShareFace;
	public GameObject scrollLanguage;
	public GameObject popupShareFace;
	SystemLanguage myLanguage;
	// Use this for initialization
	void Start () {
		// GetInt returns 0 for an unset key, so each of these three checks writes its default on
		// first run, and a stored 0 is also replaced.
		if(PlayerPrefs.GetInt("typeControler")==0) {
			PlayerPrefs.SetInt("typeControler",MyConstan.Value_TypeController_Touch);
		}
		if(PlayerPrefs.GetInt("music_bg")==0) {
			PlayerPrefs.SetInt("music_bg",MyConstan.Value_music_bg_on);
		}
		if(PlayerPrefs.GetInt("sound_fx")==0) {
			PlayerPrefs.SetInt("sound_fx",MyConstan.Value_sound_fx_on);
		}
		btSetLanguage.onClick.AddListener(ClickBtSetLanguage);
		btCloseLanguage.onClick.AddListener(ClickCloseSetLanguage);
		// Read before the check below because SetDefaultLanguage switches on this field.
		myLanguage=Application.systemLanguage;
		// Only a language never saved is derived from the system language; a stored 0 is the
		// Chinese choice and stays.
		if(!PlayerPrefs.HasKey("Language")){
			SetDefaultLanguage();
		}
		// hien thi icon language
		btSetLanguage.image.sprite=scrollLanguage.GetComponent<DynamicScrollView>().iconFlags[PlayerPrefs.GetInt("Language")];
		scrollLanguage.SetActive(false);
	}
	/// <summary>
	/// Maps the system language to a fixed index; English, Unknown and any unlisted language all
	/// give 3, and indices 6 and 11 are not produced by this mapping.
	/// </summary>
	void  SetDefaultLanguage(){
		switch(this.myLanguage){
		case SystemLanguage.Chinese:
			PlayerPrefs.SetInt("Language",0);
			break;
		case SystemLanguage.Danish:
			PlayerPrefs.SetInt("Language",1);
			break;
		case SystemLanguage.Dutch:
			PlayerPrefs.SetInt("Language",2);
			break;
		case SystemLanguage.English:
			PlayerPrefs.SetInt("Language",3);
			break;
		case SystemLanguage.French:
			PlayerPrefs.SetInt("Language",4);
			break;
		case SystemLanguage.German:
			PlayerPrefs.SetInt("Language",5);
			break;
		case SystemLanguage.Indonesian:
			PlayerPrefs.SetInt("Language",7);
			break;
		case SystemLanguage.Italian:
			PlayerPrefs.SetInt("Language",8);
			break;
		case SystemLanguage.Japanese:
			PlayerPrefs.SetInt("Language",9);
			break;
		case SystemLanguage.Korean:
			PlayerPrefs.SetInt("Language",10);
			break;
		case SystemLanguage.Norwegian:
			PlayerPrefs.SetInt("Language",12);
			break;
		case SystemLanguage.Portuguese:
			PlayerPrefs.SetInt("Language",13);
			break;
		case SystemLanguage.Russian:
			PlayerPrefs.SetInt("Language",14);
			break;
		case SystemLanguage.Spanish:
			PlayerPrefs.SetInt("Language",15);
			break;
		case SystemLanguage.Thai:
			PlayerPrefs.SetInt("Language",16);
			break;
		case SystemLanguage.Turkish:
			PlayerPrefs.SetInt("Language",17);
			break;
		case SystemLanguage.Vietnamese:
			PlayerPrefs.SetInt("Language",18);
			break;
		case SystemLanguage.Unknown:
			PlayerPrefs.SetInt("Language",3);
			break;
		default:
			PlayerPrefs.SetInt("Language",3);
			break;
		}
	}
	/// <summary>
	/// Waits one second before asking the object named ShowAds for a Unity video ad.
	/// </summary>
	IEnumerator ShowAdBegin(){
		yield return new WaitForSeconds(1f);
		GameObject.Find("ShowAds").GetComponent<ShowAdsManager>().ShowVideoAdsUnity();
	}
	public void ShareFace(){
		FacebookManager.instance.ShareLink();
	}
	public void ClickClosePopupShareFace(){
		popupShareFace.SetActive(false);
	}
	public void ClickBtSetLanguage(){
		scrollLanguage.SetActive(true);
	}
	public void ClickCloseSetLanguage(){
		scrollLanguage.SetActive(false);
	}
	public void PlayGame(){
		StartCoroutine("LoadMapScene");
	}
	IEnumerator LoadMapScene(){
		yield return new WaitForSeconds(0.3f);
		SceneManager.LoadScene("MapLoading2");
	}
	/// <summary>
	/// The full-screen ad is requested before the scene load; LoadScene takes effect at the end of
	/// the frame, so the analytics call after it still runs.
	/// </summary>
	public void Tutorial(){
		ShowAdsManager.instance.ShowAdsFull();
		SceneManager.LoadScene("Tutorial");
		UnityAnalyticsManager.instance.ClickTutorial();
	}
	public void ClickOption(){
		ShowAdsManager.instance.ShowAdFullNow();
		SceneManager.LoadScene("SceneOption");
		UnityAnalyticsManager.instance.ActionEvent("Click Option");
	}
	public void ClickMore(){
		SceneManager.LoadScene("QuangCao");
		UnityAnalyticsManager.instance.ActionEvent("Click More");
	}
	public void ClickRate(){
		Application.OpenURL("market://details?id=com.velneto.FeedAndGrowFish");
		UnityAnalyticsManager.instance.ClickRate();
	}
	public void ClickInviteFace(){
		FacebookManager.instance.Invite();
	}
}
