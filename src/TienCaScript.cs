using UnityEngine;

/// <summary>
/// The fairy fish. A tap on it sends it swimming right until x reaches maxX; GameManager then wins
/// the round.
/// </summary>
public class TienCaScript : MonoBehaviour {
	public float maxX;
	public float speed;
	public bool isMove;

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			var mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 mousePos2D = new Vector2(mousePos.x, mousePos.y);
			if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(mousePos2D)) {
				isMove = true;
			}
		}
		if (isMove && transform.position.x < maxX) {
			transform.Translate(new Vector3(speed * Time.deltaTime, 0, 0));
		}
	}
}
