using UnityEngine;

namespace Assets.Source.UI.Components {
	/// <summary>
	/// Turns an object by how far the first touch moved sideways since the last frame.
	/// </summary>
	public class SwipeHandler : MonoBehaviour {

		public float degreesPerPixel = 0.5f;

		float swipe;
		float lastX;

		public void updateSwipe ()
		{
			swipe = 0;
			if (Input.touches.Length == 0)
				return;

			Touch touch = Input.touches[0];
			// Only a moving finger swipes. A touch begins with Began, which sets where it starts.
			if (touch.phase == TouchPhase.Moved)
				swipe = touch.position.x - lastX;
			lastX = touch.position.x;
		}

		public void rotateObject (ref Transform target)
		{
			Vector3 euler = target.localEulerAngles;
			euler.y -= swipe * degreesPerPixel;
			target.localEulerAngles = euler;
		}
	}
}
