/*
 * Raises the static gameOver flag when this body hits an object tagged engel, TrafficCar or
 * Player. Start clears the flag on each scene load.
 */
using UnityEngine;

public class collision : MonoBehaviour {
	public static bool gameOver=false;
	void Start(){
		gameOver = false;
	}
	void OnCollisionEnter(Collision col){


		if(col.gameObject.tag == "engel" || col.gameObject.tag == "TrafficCar" || col.gameObject.tag == "Player"){
			gameOver=true;
		}


	}
}
