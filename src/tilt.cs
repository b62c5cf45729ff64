using UnityEngine;

public class tilt : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Overwrites wheelAngle every frame. Full tilt of 1 gives -500.
		steer.wheelAngle = - Input.acceleration.x * 500;
	}
}
