/*
 * Runs the in-game controls panel: three buttons store the control type in the typeControler
 * preference, highlight the chosen one green and toggle the panel. ShowHide flips between an open
 * state that freezes time and a closed state that resumes it, setting the Animator's show and hide
 * flags and showing the joystick only for the GamePad type. A coroutine loop hides the toggle
 * button once the game has ended.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MenuControls : MonoBehaviour {
	private Animator animator;
	public Button btSensor,btGamePad,btTouch,btShowHide;
	private bool isShow;
	private Color selectColor=Color.green;
	private Color notSelectColor=Color.white;
	// Use this for initialization
	void Start () {
		animator=gameObject.GetComponent<Animator>();
		btShowHide.onClick.AddListener(ShowHide);
		btSensor.onClick.AddListener(ClickSensor);
		btGamePad.onClick.AddListener(ClickGamePad);
		btTouch.onClick.AddListener(ClickTouch);
		SetSelectButton();
		StartCoroutine("CheckEndGame");
		// On levels below 3 the panel opens at start: isShow is set true so ShowHide takes its
		// first branch, pauses time and plays the show animation.
		if(GameObject.Find("Scripts").GetComponent<GameManager>().level<3){
			isShow=true;
			this.ShowHide();
		}
	}
	IEnumerator Pause(){
		yield return new WaitForSeconds(0.2f);
		Time.timeScale=0;
	}
	IEnumerator Wait(){
		yield return new WaitForSeconds(0.4f);
		StartCoroutine("CheckEndGame");
	}
	/// <summary>
	/// After one frame this checks the end flag, then Wait restarts it 0.4 seconds later, so the
	/// pair polls for the object's lifetime; WaitForSeconds uses scaled time, so polling stalls
	/// while timeScale is 0.
	/// </summary>
	IEnumerator CheckEndGame(){
		yield return true;
		if(GameObject.Find("Scripts").GetComponent<GameManager>().endGame){
			btShowHide.gameObject.SetActive(false);
		}
		StartCoroutine("Wait");
	}
	/// <summary>
	/// The three checks are independent; a stored value matching none leaves every button colour
	/// unchanged.
	/// </summary>
	private void SetSelectButton(){
		if(PlayerPrefs.GetInt("typeControler")==MyConstan.Value_TypeController_Sensor){
			btSensor.image.color=selectColor;
			btGamePad.image.color=notSelectColor;
			btTouch.image.color=notSelectColor;
		}
		if(PlayerPrefs.GetInt("typeControler")==MyConstan.Value_TypeController_GamePad){
			btGamePad.image.color=selectColor;
			btSensor.image.color=notSelectColor;
			btTouch.image.color=notSelectColor;
		}
		if(PlayerPrefs.GetInt("typeControler")==MyConstan.Value_TypeController_Touch){
			btTouch.image.color=selectColor;
			btGamePad.image.color=notSelectColor;
			btSensor.image.color=notSelectColor;
		}
	}
	public void ShowHide(){
		if(isShow){
			Time.timeScale=0;
			isShow=false;
			animator.SetBool("show",true);
			animator.SetBool("hide",false);
		}else{
			Time.timeScale=1;
			isShow=true;
			animator.SetBool("show",false);
			animator.SetBool("hide",true);
		}
		if(PlayerPrefs.GetInt("typeControler")==MyConstan.Value_TypeController_GamePad){
			GameObject.Find("Player").GetComponent<FishJoystick>().joystick.gameObject.SetActive(true);
		}else{
			GameObject.Find("Player").GetComponent<FishJoystick>().joystick.gameObject.SetActive(false);
		}
	}
	public void ClickSensor(){
		PlayerPrefs.SetInt("typeControler",MyConstan.Value_TypeController_Sensor);
		SetSelectButton();
		ShowHide();
	}
	public void ClickGamePad(){
		PlayerPrefs.SetInt("typeControler",MyConstan.Value_TypeController_GamePad);
		SetSelectButton();
		ShowHide();
	}
	public void ClickTouch(){
		PlayerPrefs.SetInt("typeControler",MyConstan.Value_TypeController_Touch);
		SetSelectButton();
		ShowHide();
	}
}
