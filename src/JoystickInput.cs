/*
 * Reads movement input each frame, from the joystick position or from the Horizontal and Vertical
 * axes depending on useAxisInput, and clamps this object's position to the min/max bounds. Awake
 * rescales only the horizontal bounds by the screen's aspect ratio against a fixed reference
 * ratio.
 */
using UnityEngine;

public class JoystickInput : MonoBehaviour  
{  
	public float speed = 50f;   
	public bool useAxisInput = true;
	public Joystick joystick;  
	private float h;  
	private float v;

	private float screenRatio = (float)Screen.width / Screen.height; // Tỉ lệ chiều rộng/ chiều cao
	private float targetRatio = 1.7791667f; // Tỉ lê mong muốn 
	public float maxX;
	public float maxY;
	public float minX;
	public float minY;
	Transform myTransform;  
	void Awake () 
	{
		// Example: a 1920x1080 screen gives about 1.778, so scale is about 1 and the bounds barely
		// change; a 4:3 screen (1.333) shrinks maxX and minX to about 75%.
		float scale=screenRatio/targetRatio;
		maxX=scale*maxX;
		minX=scale*minX;
		myTransform = transform;
	}
	void Update () {  
		if (!useAxisInput)  
		{  
			h = joystick.position.x;  
			v = joystick.position.y;  
		}  
		else  
		{  
			h = Input.GetAxis("Horizontal");  
			v = Input.GetAxis("Vertical");  
		}  

		if(myTransform.position.x<=minX){
			myTransform.position=new Vector3(minX,myTransform.position.y,myTransform.position.z);
		}

		if(myTransform.position.y<=minY){
			myTransform.position=new Vector3(myTransform.position.x,minY,myTransform.position.z);
		}
		if(myTransform.position.y>=maxY){
			myTransform.position=new Vector3(myTransform.position.x,maxY,myTransform.position.z);
		}	
		if(myTransform.position.x>=maxX){
			myTransform.position=new Vector3(maxX,myTransform.position.y,myTransform.position.z);
		}
	}  
}
