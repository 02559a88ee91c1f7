/*
 * Keeps a Light following target in x and y at its own depth, copying range, intensity and
 * spotAngle into it each frame.
 */
using UnityEngine;

public class LightScript : MonoBehaviour {
	public GameObject target;
	public float timeDelay;
	public float time;
	public float range;
	public float spotAngle;
	public float intensity;
	public float spotAngleMin;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The angle drops 0.1 per frame, not per second, and can end up to 0.1 below spotAngleMin.
		if(spotAngle>spotAngleMin){
			spotAngle-=0.1f;
		}
		gameObject.GetComponent<Light>().spotAngle=spotAngle;
		gameObject.GetComponent<Light>().range=range;
		gameObject.GetComponent<Light>().intensity=intensity;
		transform.position=new Vector3(target.transform.position.x,target.transform.position.y,transform.position.z);
	}
}
