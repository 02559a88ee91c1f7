using UnityEngine;

/// <summary>
/// Floating "+score" label put where a fish was eaten; it drifts up and goes after about a second.
/// </summary>
public class ScoreFishScript : MonoBehaviour {
	public int scores;
	public float speed = 1;

	void Start () {
		GetComponent<TextMesh>().text = "+" + scores;
		Destroy(gameObject, 1f);
	}

	void Update () {
		transform.Translate(new Vector3(0, speed * Time.deltaTime, 0));
	}
}
