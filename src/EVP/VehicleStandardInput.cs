using UnityEngine;

namespace EVP
{
	/// <summary>
	/// Hands the on-screen controls to the VehicleController on this object. The inputs are static,
	/// so button_ic, Level, GameManager and ResetCar reach them without a reference.
	/// </summary>
	public class VehicleStandardInput : MonoBehaviour {

		public static float gaz;
		public static float fren;
		public static float brake;
		public static float str;

		VehicleController m_vehicle;

		void OnEnable ()
		{
			m_vehicle = GetComponent<VehicleController> ();
		}

		void Update ()
		{
			// steer, ok_kontrol and tilt all put full lock at ±500 with left positive.
			str = -steer.wheelAngle / 500;

			m_vehicle.steerInput = str;
			m_vehicle.throttleInput = gaz;
			m_vehicle.brakeInput = fren;
			m_vehicle.handbrakeInput = brake;
		}
	}
}
