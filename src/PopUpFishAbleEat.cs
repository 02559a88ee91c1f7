using UnityEngine;

/// <summary>
/// On the object "popUpFishEatAble", which stays active: show() opens the panel with the picture of
/// fish levelFish, the kind the player can now eat, and hides it after timeDelay seconds.
/// </summary>
public class PopUpFishAbleEat : MonoBehaviour {
	public float timeDelay;
	public int levelFish;
	public GameObject panel;
	public SpriteRenderer imageFish;
	public Sprite[] spritesFish;
	private float time;

	public void show(){
		imageFish.sprite = spritesFish[levelFish];
		panel.SetActive(true);
		time = timeDelay;
	}

	void Update () {
		if (time > 0) {
			time -= Time.deltaTime;
			if (time <= 0) {
				panel.SetActive(false);
			}
		}
	}
}
