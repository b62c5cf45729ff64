/*
 * Turns the steering wheel model to match the VehicleController on the same object, which the
 * RequireComponent attribute keeps present and OnEnable caches.
 */
using UnityEngine;

namespace EVP
{
	[RequireComponent(typeof(VehicleController))]
	public class VehicleVisuals : MonoBehaviour 
    {
        [Header("Steering wheel")]
		public Transform steeringWheel;
         public float degreesOfRotation = 420f;
        VehicleController m_vehicle;

		void OnEnable()
		{
            m_vehicle = GetComponent<VehicleController>();
		}

		void Update() 
        {
            if (steeringWheel != null)
			{
				Vector3 steeringWheelEuler = steeringWheel.localEulerAngles;
				// The wheel's local Z angle scales with the fraction of maximum steer; at full
				// lock with the default 420 it reaches -210, which is half the total range on each
				// side.
				steeringWheelEuler.z = - 0.5f * degreesOfRotation * m_vehicle.steerAngle / m_vehicle.maxSteerAngle;
				steeringWheel.localEulerAngles = steeringWheelEuler;
			}
        }
	}
}
