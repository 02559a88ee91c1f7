using UnityEngine;

/// <summary>
/// Empty behaviour with no shown effect.
/// </summary>
public class MoreScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
