/*
 * Recomputes this object's position every frame from its starting position plus the camera's x and
 * y movement between newPoint and oldPoint. Both points are read from the same camera position in
 * the same frame, so each difference is 0 and the object is placed back at originPoint every
 * frame, keeping its original z.
 */
using UnityEngine;

public class MoveFollowCameraScript : MonoBehaviour {

	private Vector3 oldPoint;
	private Vector3 newPoint;

	private Vector3 originPoint;
	// Use this for initialization
	void Start () {
		newPoint = oldPoint;
		originPoint = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		newPoint = Camera.main.transform.position;
		oldPoint = Camera.main.transform.position;
		transform.position = new Vector3 (originPoint.x + (newPoint.x- oldPoint.x),originPoint.y +  (newPoint.y - oldPoint.y),originPoint.z);

	}
}
