/*
 * Sets the static m_failed flag when a Player-tagged collider enters this trigger. Start clears it
 * on each scene load.
 */
using UnityEngine;

public class fail : MonoBehaviour {

	public static bool m_failed;

	void Start () 
	{
		m_failed = false;
	}
	void OnTriggerEnter (Collider col) 
	{
		if (col.gameObject.tag == "Player") 
		{
			m_failed = true;
		}
	}
}
