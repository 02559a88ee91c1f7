using UnityEngine;

/// <summary>
/// Tapped menu item whose action is picked by numberButton: 0 loads "Begin", 1 loads "MapLoading2",
/// 2 quits; any other value does nothing.
/// </summary>
public class MenuMapLoading : MonoBehaviour {

	public int numberButton;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			var mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 mousePos2D = new Vector2(mousePos.x, mousePos.y);
			
			// OverlapPoint returns only one collider, so a tap where colliders overlap reaches
			// only one of them.
			if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(mousePos2D))//checking if game object is being tapped
			{
				switch(numberButton){
				case 0:
					Application.LoadLevel("Begin");
					break;
				case 1:
					Application.LoadLevel("MapLoading2");
					break;
				case 2:
					UnityEngine.Application.Quit();
					break;
				case 3:
					break;
				case 4:
					break;
				}
			}
		}
	}
}
