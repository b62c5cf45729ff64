/*
 * Feeds the steering input into the Animator every frame with 0.1 s damping. One second after
 * start it plays GetInVehicle from its beginning, together with the door animation. WaitForSeconds
 * uses scaled time, so a pause delays it.
 */
using UnityEngine;
using System.Collections;
using EVP;

public class dene : MonoBehaviour {

	public Animation door;

	Animator anim;

	void Start () 
	{
		anim = GetComponent<Animator> ();
		StartCoroutine (Wait ());
	}

	void Update () 
	{
		SteeringAnim ();
	}

	void SteeringAnim ()
	{
		anim.SetFloat ("Steering", VehicleStandardInput.str, 0.1f, Time.deltaTime);
	}

	IEnumerator Wait () 
	{
		yield return new WaitForSeconds(1f);
		anim.Play ("GetInVehicle", -1, 0);
		door.Play ();
	}
}
