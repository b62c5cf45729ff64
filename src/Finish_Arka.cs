/*
 * Holds a flag that is true while a Player-tagged collider stays in this trigger and false after
 * it leaves; Finish_Destroy reads it.
 */
using UnityEngine;

public class Finish_Arka : MonoBehaviour 
{	
	public bool f_arka;
	
	void Start () 
	{
		f_arka = false;
	}
	
	void OnTriggerStay (Collider col) 
	{
		if (col.gameObject.tag == ("Player"))
		{
			f_arka = true;	
		}
    }
	
	void OnTriggerExit (Collider col) 
	{
		if (col.gameObject.tag == ("Player"))
		{	
			f_arka = false;
		}
    }
}
