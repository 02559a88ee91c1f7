/*
 * Keeps the top-right HUD up to date. The pause button freezes time and opens the pause popup. A
 * coroutine pair reads the player's lifes into the label every 0.2 s and hides the menu once
 * GameManager reports endGame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuTopRight : MonoBehaviour {
	
	public Button btPause;
	public Text textLifes;

	public GameObject pausePopUp,menuRight;
	private int lifes;
	
	void Start () {
		btPause.onClick.AddListener (clickPause);
		lifes = GameObject.Find ("Player").GetComponent<HealthScript> ().lifes;
		textLifes.text = lifes+"";
		// Started by name, so the string must match the Begin method exactly.
		StartCoroutine ("Begin");
	}

	/// <summary>
	/// Together with Begin this forms an endless loop: Begin refreshes and yields to Wait, and Wait
	/// sleeps 0.2 s and starts Begin again. WaitForSeconds uses scaled time, so refreshes stop
	/// while timeScale is 0.
	/// </summary>
	IEnumerator Wait(){
		yield return new WaitForSeconds (0.2f);
		StartCoroutine ("Begin");
	}

	IEnumerator Begin(){
		lifes = GameObject.Find ("Player").GetComponent<HealthScript> ().lifes;
        textLifes.text = lifes + "";
        // Once endGame is set, the menu object is deactivated. The coroutines on this component
        // stop only if it is on that object or one of its children.
        if (GameObject.Find("Scripts").GetComponent<GameManager>().endGame) {
			menuRight.SetActive(false);		
		}
		yield return StartCoroutine (Wait ());
	}

	public void clickPause(){
		Time.timeScale = 0;
		pausePopUp.SetActive (true);
	}
}
