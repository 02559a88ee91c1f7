/*
 * Each frame, a left click whose world point hits this object's own 2D collider runs the action
 * picked by type: 0 opens link and hides this object, 1 hides its parent instead.
 */
using UnityEngine;

public class ImageAd : MonoBehaviour {
	public string link;
	public int type;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		bool mouseClick=Input.GetMouseButtonDown(0);
		if(mouseClick){
			Vector3 mousePosition=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 touchPosition=new Vector2(mousePosition.x,mousePosition.y);
			if(GetComponent<Collider2D>()==Physics2D.OverlapPoint(touchPosition)){
				switch(type){
				case 0:
					Application.OpenURL(link);
					gameObject.SetActive(false);
					break;
				case 1:
					transform.parent.gameObject.SetActive(false);
					break;
				}
			}
		}
	}
}
