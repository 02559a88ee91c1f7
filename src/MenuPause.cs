/*
 * Handles the pause popup's three buttons. Continue and Back both restore Time.timeScale to 1, to
 * resume play or to load the "MapLoading2" scene. Option swaps the pause popup for the option
 * popup and leaves time frozen.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPause : MonoBehaviour {

	public int type;
	public GameObject popupOption, popupPause;
	public Button btContinue,btBack,btOption;
	// Use this for initialization
	void Start () {
		btContinue.onClick.AddListener (ClickContinue);
		btBack.onClick.AddListener (ClickBack);
		btOption.onClick.AddListener (ClickOption);

	}

	public void ClickContinue(){
		Time.timeScale = 1;
		popupPause.SetActive (false);
	}

	public void ClickBack(){
		Time.timeScale = 1;
		Application.LoadLevel ("MapLoading2");
	}

	/// <summary>
	/// timeScale is not changed here, so the game stays paused until another handler, such as the
	/// option panel's back handler, sets it to 1.
	/// </summary>
	public void ClickOption(){
		popupPause.SetActive (false);
		popupOption.SetActive (true);
	}
}
