// Stand-in for the vehicle-physics package (EVP): a plain car. Throttle speeds it up along its
// forward, brake slows it and reverses it from a stop, the handbrake stops it, and it fades to a
// stop without input. It writes its Rigidbody's velocity and moves the object.
using UnityEngine;

namespace EVP
{
	public class VehicleController : MonoBehaviour
	{
		public float steerInput, throttleInput, brakeInput, handbrakeInput;
		public float maxSteerAngle = 35;
		public float steerAngle;
		float speed;

		void FixedUpdate ()
		{
			float dt = Time.deltaTime;
			steerAngle = steerInput * maxSteerAngle;
			if (handbrakeInput > 0) speed = 0;
			else if (brakeInput > 0 && speed > 0) speed = Mathf.Clamp (speed - 10 * brakeInput * dt, 0, speed);
			else if (brakeInput > 0) speed -= 4 * brakeInput * dt;
			else if (throttleInput > 0) speed += 4 * throttleInput * dt;
			else speed -= Mathf.Clamp (speed, -2 * dt, 2 * dt);
			Rigidbody body = GetComponent<Rigidbody> ();
			body.velocity = transform.forward * speed;
			transform.position = transform.position + body.velocity * dt;
		}
	}
}
