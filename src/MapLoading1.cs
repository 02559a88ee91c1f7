/*
 * Drives one level button on the map, where the saved "level" key is the highest unlocked level.
 * Levels above it show btUnCheck, and clicking either loads the scene named Level plus the number
 * or asks MenuMapLevel for the unlock popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class MapLoading1 : MonoBehaviour {
	public int level;
	public GameObject btUnCheck,loadingLevel;
	public Text textLevel;
	public Button button;
	// Use this for initialization

	void Start () {
		// GetInt returns 0 for a missing key, so a fresh install starts with level 1 unlocked.
		if(PlayerPrefs.GetInt("level")==0) {
			PlayerPrefs.SetInt("level",1);
		}
		if(PlayerPrefs.GetInt("level")<level){
			btUnCheck.SetActive(true);
		}else{
			btUnCheck.SetActive(false);
		}
		textLevel.text=level.ToString();
		button.onClick.AddListener(ClickButton);

	}
	
	private void ShowPopupUnlock(){
		GameObject.Find("MenuMapLevel").GetComponent<MenuMapLevel>().ShowPopupUnlock();
	}
	public void ClickButton(){
		if(PlayerPrefs.GetInt("level")>=level){
			string levelName="Level"+level;
			SceneManager.LoadScene(levelName);
		}else{
			ShowPopupUnlock();
		}
	}
	public void clickBack(){
		SceneManager.LoadScene("Begin");
	}
}
