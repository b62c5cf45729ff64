/*
 * Ends one parking attempt when the car is fully inside both finish triggers and nearly still: it
 * sets the static isFinished, which Level.CheckFinish consumes and clears, and then removes this
 * finish object.
 */
using UnityEngine;

public class Finish_Destroy : MonoBehaviour 
{
	Finish_On finish_on;
	Finish_Arka finish_arka;
	bool next;
	public static bool isFinished;
	
	void Start () 
	{	
		finish_on = GetComponentInChildren<Finish_On>();
		finish_arka = GetComponentInChildren<Finish_Arka>();
		next = true;
		isFinished = false;
	}

	
	void Update () 
	{
		if (finish_on.car != null)
		{
			if (finish_on.f_on && finish_arka.f_arka)
			{
				// The next flag stops a second trigger within the same frame before Destroy takes
				// effect.
				if (finish_on.car.velocity.magnitude < 0.05f && next)
				{
					next = false;
					isFinished = true;
					Destroy(gameObject);
				}
			}
		}
	}
}
