/*
 * Wanders this object between random points inside the min/max rectangle, picking a new point once
 * within one unit of the current one.
 */
using UnityEngine;

public class LightningMove : MonoBehaviour {
	public float speed;
	public float maxX;
	public float maxY;
	public float minX;
	public float minY;
	private Vector3 target;
	// Use this for initialization
	void Start () {
		ResetTarget();
	}

	void ResetTarget()
	{
		float x=Random.Range(minX,maxX);
		float y=Random.Range(minY,maxY);
		target=new Vector3(x,y,transform.position.z);
	}
	// Update is called once per frame
	void Update () {
		if (Vector2.Distance(transform.position, target) <= 1f)
		{
			ResetTarget();
		}
		WalkToCoordinate (transform.position, target);
	}
	public void WalkToCoordinate(Vector3 startPos1, Vector3 endPos1)
	{
		// SmoothStep with equal bounds returns speed, so each frame closes speed*deltaTime of the
		// gap; speed 2 at 60 fps moves about 3% closer.
		gameObject.transform.position = Vector3.Lerp(transform.position, target, Mathf.SmoothStep(speed,speed,1)*Time.deltaTime);
	}
}
