// Stand-in for the engine's standard-assets car (UnityStandardAssets): it keeps the last inputs
// for the host to read. The two other namespaces are only named by the scripts.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarController : MonoBehaviour
	{
		public float steering, accel, footbrake, handbrake;

		public void Move (float steering, float accel, float footbrake, float handbrake)
		{
			this.steering = steering;
			this.accel = accel;
			this.footbrake = footbrake;
			this.handbrake = handbrake;
		}

		public override string ToString () { return "move " + Vector2.F (steering) + " " + Vector2.F (accel) + " " + Vector2.F (footbrake) + " " + Vector2.F (handbrake); }
	}
}

namespace UnityStandardAssets.CrossPlatformInput { class Named { } }
namespace UnityStandardAssets.Utility { class Named { } }
