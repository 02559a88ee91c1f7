using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour {
	private Transform myTrans;
	private float widthHeightRatio;
	/// <summary>
	/// At ratio 1 the scale is this value; y grows with width over height, so at 16:9 a y of 0.1
	/// becomes about 0.178.
	/// </summary>
	public Vector2 scaleOnRatio1 = new Vector2(.1f, .1f); //which scale should be applied at widthHeightRatio == 1 and the ratio between width and height
		
	// Use this for initialization
	void Start () {
		myTrans = transform;
		SetScale();
	}
	
	/// <summary>
	/// Runs only from Start, so a later change in screen size is not picked up.
	/// </summary>
	void SetScale () {
		widthHeightRatio =(float) Screen.width / Screen.height;
		myTrans.localScale = new Vector3(scaleOnRatio1.x, widthHeightRatio * scaleOnRatio1.y, 1);
	}
}
