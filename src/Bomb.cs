using UnityEngine;

/// <summary>
/// Bomb dropped from above by AddItems (tag "bomb"): it sinks at speed and goes once below minY.
/// </summary>
public class Bomb : MonoBehaviour {
	public float speed;
	public float minY = -8;
	public Transform effectBomb;

	void Update () {
		transform.Translate(new Vector3(0, -speed * Time.deltaTime, 0));
		if (transform.position.y < minY) {
			Destroy(gameObject);
		}
	}

	public void AddEffectBomb(){
		Transform effect = Instantiate(effectBomb);
		effect.position = transform.position;
		Destroy(effect.gameObject, 1f);
	}
}
