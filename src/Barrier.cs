/*
 * When a collider tagged Player enters this trigger, both barrier objects turn over seven seconds
 * to a local rotation whose Y angle is taken from each barrier's world Y position.
 */
using UnityEngine;

public class Barrier : MonoBehaviour 
{
	public GameObject bariyer1;
	public GameObject bariyer2;
	
	void OnTriggerEnter(Collider col) 
	{
		if (col.gameObject.CompareTag("Player"))
		{
			iTween.RotateTo(bariyer1, iTween.Hash("islocal",true, "rotation",new Vector3(0, bariyer1.transform.position.y, 0), "time",7f));
			iTween.RotateTo(bariyer2, iTween.Hash("islocal",true, "rotation",new Vector3(0, bariyer2.transform.position.y, 0), "time",7f));
		}
	}
}
