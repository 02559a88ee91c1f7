using UnityEngine;

/// <summary>
/// Holds listAd, but show does nothing.
/// </summary>
public class MyAds : MonoBehaviour {


	public GameObject[] listAd;

	// Use this for initialization
	void Start () {
		
	}
	
	public void show(){
	
	}
}
