using UnityEngine;

/// <summary>
/// On the Player: in gamepad mode (typeControler 3) and until the game ends it moves the player
/// along the on-screen joystick.
/// </summary>
public class FishJoystick : MonoBehaviour {
	public Joystick joystick;
	public float speed;
	private GameManager gameManager;

	void Awake () {
		gameManager = GameObject.Find("Scripts").GetComponent<GameManager>();
	}

	void Update () {
		if (PlayerPrefs.GetInt(MyConstan.Key_TypeController) == MyConstan.Value_TypeController_GamePad && !gameManager.endGame) {
			transform.position += new Vector3(joystick.position.x, joystick.position.y, 0) * speed * Time.deltaTime;
		}
	}
}
