/*
 * Draws an on-screen steering wheel and drives it by touch through the static wheelAngle, which
 * other scripts can read or overwrite. A touch that begins inside the wheel rectangle grabs it.
 * While that finger is held, the change in its angle around the wheel centre is added to
 * wheelAngle, clamped to ±maximumAngle. Once released, the angle returns to zero at wheelFreeSpeed
 * degrees per second. OnGUI draws the texture rotated by the current angle.
 */
using UnityEngine;

public class steer : MonoBehaviour
{
	public Texture2D wheelTexture;
	public static float wheelAngle;
	static bool wheelBeingHeld;
	static float wheelFreeSpeed = 500;
	
	Rect wheelPosition;
	Vector2 wheelCenter;
	float wheelTempAngle;
	public float maximumAngle = 500;
	public float wheelSize = 256;
	public Vector2 deltaPivot = Vector2.zero;
	
	// Mobile touch stuffs
	int touchId = -1;
	
	void Start(){
		wheelBeingHeld = false;
		// The wheel is a square a quarter of the screen width, set near the bottom-left in GUI
		// coordinates, where y points down. On a 1920×1080 screen this gives a 480-pixel side at x
		// 14.4 and y 595.
		wheelPosition = new Rect((Screen.width - Screen.width/4f) * 0.01f, Screen.height - Screen.width/4f - 5, Screen.width/4f, Screen.width/4f);
		// The centre is flipped to screen coordinates, where y points up, to match touch
		// positions. The example above gives a y of 1080 − 595 − 240 = 245.
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width*0.5f, Screen.height - wheelPosition.y - wheelPosition.height*0.5f);
		
	}
	
	public float GetAngle(){
	return steer.wheelAngle;
	}
	
	void Update() {
		if(wheelBeingHeld){
		Vector2 touchPosition = new Vector2();
		foreach (Touch touch in Input.touches)
		{
			if (touch.fingerId == touchId) 
			{
				touchPosition = touch.position;
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					wheelBeingHeld = false;
				}
			}
		}
		
		// Vector2.Angle is unsigned, from 0 to 180, so the side of the centre the finger is on
		// decides the sign of the change.
		float currentWheelAngle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
		// Within 20 pixels of the centre the angle swings wildly, so it is ignored there, though
		// wheelTempAngle is still updated.
		if(Vector2.Distance(touchPosition, wheelCenter) > 20){
			if(touchPosition.x > wheelCenter.x)
				steer.wheelAngle -= currentWheelAngle - wheelTempAngle;
			else
				steer.wheelAngle += currentWheelAngle - wheelTempAngle;
		}
		if(steer.wheelAngle > maximumAngle)
			steer.wheelAngle = maximumAngle;
		else if(steer.wheelAngle < -maximumAngle)
			steer.wheelAngle = -maximumAngle;
		wheelTempAngle = currentWheelAngle;}
		else{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began) 
				{
					// The touch y is flipped into GUI coordinates before testing the rectangle.
					if(wheelPosition.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
					{
						wheelBeingHeld = true;
						wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
						touchId = touch.fingerId;
					}
				}
			}
			
			if(!Mathf.Approximately(0, steer.wheelAngle)){
				float wheelAngleThisFrame = wheelFreeSpeed*Time.deltaTime;
				// At 500 degrees per second and 60 fps the step is about 8.3 degrees. A smaller
				// remaining angle snaps to zero instead of oscillating.
				if(Mathf.Abs(wheelAngleThisFrame) > Mathf.Abs(steer.wheelAngle))
					steer.wheelAngle = 0;
				else if(steer.wheelAngle > 0)
					steer.wheelAngle -= wheelAngleThisFrame;
				else
					steer.wheelAngle += wheelAngleThisFrame;
			}
		}
	}
	
	void OnGUI(){
		Matrix4x4 matrixBackup = GUI.matrix;
		
		GUIUtility.RotateAroundPivot(-steer.wheelAngle, wheelPosition.center+ deltaPivot);
		GUI.DrawTexture(wheelPosition, wheelTexture);
		// Restoring the matrix keeps later GUI drawing from being rotated.
		GUI.matrix = matrixBackup;
	}
	
}
