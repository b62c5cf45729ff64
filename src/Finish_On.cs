/*
 * Marks whether a Player-tagged collider is inside this trigger and records the Rigidbody on that
 * collider's root object, so that Finish_Destroy can check the car's speed.
 */
using UnityEngine;

public class Finish_On : MonoBehaviour 
{
	[HideInInspector]
	public bool f_on;
	public Rigidbody car;
	
	void Start () 
	{
		f_on = false;
	}
	
	void OnTriggerStay (Collider col) 
	{
		if (col.gameObject.tag == ("Player"))
		{
			f_on = true;
			car = col.transform.root.gameObject.GetComponent<Rigidbody>();
		}
    }
	
	void OnTriggerExit (Collider col) 
	{
		if (col.gameObject.tag == ("Player"))
		{	
			// Only the flag is cleared here, so car keeps the last Rigidbody that was seen.
			f_on = false;	
		}
    }
    
}
