using UnityEngine;

public class LifeScript : MonoBehaviour {
	public Sprite[] sprites;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		SpriteRenderer spr=GetComponent<SpriteRenderer>();
		// lifes indexes sprites directly, so sprites needs an entry for every lifes value from 0
		// upward.
		spr.sprite=sprites[GameObject.Find("Player").GetComponent<HealthScript>().lifes];
	}
}
