/*
 * Each physics step, while engineOn is set, turns the left, right, forward and backward keys into
 * a CarController.Move call. The key bindings come from the InputManager found in Awake. Steering
 * does not jump to the key target. It moves toward it at a rate that slows with speed and speeds
 * up when it drifts past the angle matching the car's direction of travel. While the engine is
 * off, Move is called with zero steering and throttle and fixed values of 1.
 */
#pragma warning disable 0618
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Vehicles.Car;

[RequireComponent(typeof (CarController))]
public class CarUserControlCustom : MonoBehaviour
{
	private CarController m_Car; // the car controller we want to use
	public bool engineOn;
	public float steering;
	public float veloSteerReleaseTime;
	public float maximumSteerAngle;
	public float steerTime = 0.6f;
	public float veloSteerTime = 0.04f;
	public float steerReleaseTime = 0.3f;
	public float steerCorrectionFactor = 4.0f;

	private float handbrake;
	private Rigidbody carRigidbody;

	private float vertical;

	[HideInInspector]
	public InputManager characterInput;

	private void Awake()
	{
		// get the car controller
		m_Car = GetComponent<CarController>();
		carRigidbody = GetComponent<Rigidbody>();
		characterInput = FindObjectOfType<InputManager>();
	}


	private void FixedUpdate()
	{
		if(engineOn){
			// pass the input to the car!
			
			Vector3 temperarySteeringAxel = transform.forward;
			
			float carVelocityLength = carRigidbody.velocity.magnitude;
			Vector3 normalizedCarVelocity = carRigidbody.velocity * (1 / carVelocityLength);
			
			// The y of the cross product of the unit velocity and forward is the sine of their
			// horizontal angle; the clamp keeps rounding from pushing Asin out of range. For
			// example, forward (0,0,1) and velocity (0.5,0,0.866), which is 30° to the right, give
			// y = -0.5, and the negated Asin gives +0.524 rad.
			float velocitySteeringAngle = -Mathf.Asin(Mathf.Clamp(Vector3.Cross(normalizedCarVelocity, temperarySteeringAxel).y, -1, 1));
			
			// This converts the slip angle to a steering fraction. With a maximumSteerAngle of 30,
			// the 0.524 rad above gives 1, or full lock.
			float optimalSteering = velocitySteeringAngle/ (maximumSteerAngle * Mathf.Deg2Rad);
			// Below a speed of 1 the direction of travel is unreliable, so no correction toward it
			// is applied.
			if(carVelocityLength < 1){
				optimalSteering = 0;}

			float target = 0;
			if(Input.GetKey(characterInput.left))
				target = -1;
			// Right is checked after left, so holding both keys gives a target of 1.
			if(Input.GetKey(characterInput.right))
				target = 1;


			if(target < steering)
			{
				float steerChange;
				// The rate is in steering units per second. When steering sits on the other side
				// of zero, the release times apply, because it is heading back to centre. For
				// example, steerTime 0.6 and veloSteerTime 0.04 at speed 10 give 1/(0.6+0.4) = 1
				// per second.
				if(steering > 0f)
					steerChange = 1f/(steerReleaseTime + veloSteerReleaseTime * carVelocityLength);
				else
					steerChange = 1f/(steerTime + veloSteerTime * carVelocityLength);
				if(steering > optimalSteering){
					// If steering is past the optimal value by 0.5, a correction factor of 4
					// triples the rate.
					steerChange *= 1 + (steering-optimalSteering) * steerCorrectionFactor;}
				steering -= steerChange * Time.deltaTime;
				// This clamps to the target, so a large step can't overshoot it.
				if(target > steering)
					steering = target;
			}
			else if(target > steering)
			{
				float steerChange;
				if(steering < 0f)
					steerChange = 1f/(steerReleaseTime + veloSteerReleaseTime * carVelocityLength);
				else
					steerChange = 1f/(steerTime + veloSteerTime * carVelocityLength);
				if(steering < optimalSteering){
					steerChange *= 1 + (optimalSteering-steering) * steerCorrectionFactor;}
				steering += steerChange * Time.deltaTime;
				if(target < steering)
					steering = target;
			}



			if(characterInput)
			{				
				if(Input.GetKey(characterInput.forward) || Input.GetKey(characterInput.backward))
				{
					// Holding forward and backward together cancels to zero throttle.
					if(Input.GetKey(characterInput.forward) && Input.GetKey(characterInput.backward))
					{
						vertical = 0f;
					}
					else if(Input.GetKey(characterInput.forward) && !Input.GetKey(characterInput.backward))
					{
						vertical = 1f;
					}
					else if(!Input.GetKey(characterInput.forward) && Input.GetKey(characterInput.backward))
					{
						vertical = -1f;
					}
				}
				else
				{
					vertical = 0f;
				}
			}
			
			handbrake = Input.GetKey(KeyCode.Mouse2) ? 1.0f : 0.0f;
			// The same vertical value goes into both the accel and footbrake arguments.
			m_Car.Move(steering, vertical, vertical, handbrake);
		}
		else
		{
			m_Car.Move(0,0,1,1);
		}
	}
}
#pragma warning restore 0618
