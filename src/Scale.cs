/*
 * Scales the two assigned images up to full size over half a second when enabled and shrinks them
 * flat on X and Y when disabled, so they appear and hide with this object.
 */
using UnityEngine;

public class Scale : MonoBehaviour 
{
	public GameObject img;
	public GameObject img2;
	
	void OnEnable()
	{	
		print("enabled");
		iTween.ScaleTo(img, new Vector3(1,1,1), 0.5f);
		iTween.ScaleTo(img2, new Vector3(1,1,1), 0.5f);
	}
	
	void OnDisable()
	{
		print("disableddd");
		iTween.ScaleTo(img, new Vector3(0,0,1), 0.5f);
		iTween.ScaleTo(img2, new Vector3(0,0,1), 0.5f);
	}
}
