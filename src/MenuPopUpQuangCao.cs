using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tapping this sprite opens link in the store or browser and logs an analytics event.
/// </summary>
public class MenuPopUpQuangCao : MonoBehaviour {
	
	// Use this for initialization
	public string link;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			var mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 mousePos2D = new Vector2(mousePos.x, mousePos.y);
			if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(mousePos2D))//checking if game object is being tapped
			{
                // An empty link passes straight to OpenURL.
                Application.OpenURL(link);
                UnityAnalyticsManager.instance.ActionEvent("Click link others app");
			}
		}

        
	}

	public void Back(){
		Application.LoadLevel ("Begin");
	}
}
