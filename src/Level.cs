/*
 * Sets up a multi-car parking level: araclar lists indices into VehicleManager.cars, and each car
 * is placed at the matching pos entry. Cars are driven one at a time: each Finish_Destroy signal
 * counts a park and hands control to the next car, and after the last one isFinishedLevel is set
 * for GameManager.
 */
using UnityEngine;
using System.Collections;
using EVP;
using UnityStandardAssets.Utility;

public class Level : MonoBehaviour 
{
	public GameObject[] finish;
	public int[] araclar;
	public GameObject[] pos;

	
	public GameObject sc_effect1;
	public GameObject sc_effect2;
	
	GameObject car;
	Rigidbody engineRpm;
	VehicleManager vm;
	int parkedCars = 0;
	public GameObject control;
	
	public static bool isFinishedLevel;
	
	void Awake()
	{
		vm = FindObjectOfType<VehicleManager>();
		control = GameObject.FindGameObjectWithTag("control");
		sc_effect1 = GameObject.Find("sc_effect1");
		sc_effect2 = GameObject.Find("sc_effect2");

		
		if (control != null)
		{
			control.SetActive(false);
		}
		
		// pos must have at least as many entries as araclar, and araclar[0] becomes the first
		// driven car.
		for (int i = 0; i < araclar.Length; i++)
		{
			vm.cars[araclar[i]].SetActive(true);
			vm.cars[araclar[i]].transform.position = pos[i].transform.position;
			vm.cars[araclar[i]].transform.rotation = pos[i].transform.rotation;
		}
		
		vm.defaultVehicle = araclar[0];
		vm.driver[araclar[0]].SetActive(true);
		
	}
	
	void Start () 
	{
		StartCoroutine(WaitStart());
		isFinishedLevel = false;
	}

	void Update () 
	{
		CheckFinish();
	}
	
	void CheckFinish()
	{	
		if (Finish_Destroy.isFinished == true && GameManager.isGameOver == false)
		{
			Finish_Destroy.isFinished = false;
			
			parkedCars += 1;
			// When every car in araclar is parked, the level is finished.
			if (parkedCars == araclar.Length)
			{
				isFinishedLevel = true;
			}
			else
			{
				// For example, with three cars the first park makes parkedCars 1, which hides
				// driver araclar[0] and calls NextVehicle(1); the third park finishes the level.
				vm.driver[araclar[parkedCars-1]].SetActive(false);
				NextVehicle(parkedCars);
			}
		}
	}
	
	void NextVehicle(int parkedCars)
	{
		// With a single car the last park always finishes the level first, so this only guards
		// against a one-car array.
		if (araclar.Length < 2)
		{
			return;
		}
		
		// Scales the transition effects up; when the first effect finishes, iTween calls UnScale
		// on this object to shrink both back.
		iTween.ScaleTo(sc_effect1, iTween.Hash("scale", new Vector3(1,1,1), "oncomplete", "UnScale", "oncompletetarget", gameObject, "time", 0.6f));
		iTween.ScaleTo(sc_effect2, new Vector3(1,1,1), 0.6f);
		
		control.SetActive(false);
		
		EVP.VehicleStandardInput.gaz = 0;
		EVP.VehicleStandardInput.fren = 0;
		EVP.VehicleStandardInput.brake = 0;
		
		vm.driver[araclar[parkedCars]].SetActive(true);
		StartCoroutine(Wait());
	}
	
	IEnumerator Wait ()
	{
		yield return new WaitForSeconds(1.6f);
		
		if (GameManager.isGameOver == false)
		{
			// This uses the parkedCars field rather than the argument, so the car chosen is the
			// one at the count reached after the delay.
			vm.SelectVehicle(araclar[parkedCars]);
			control.SetActive(true);
		}
	}
	
	IEnumerator WaitStart ()
	{
		yield return new WaitForSeconds(2.4f);
		
		if (control != null)
		{
			control.SetActive(true);
		}
	}
	
	void UnScale ()
	{
		iTween.ScaleTo(sc_effect1, new Vector3(0,0,1), 0.7f);
		iTween.ScaleTo(sc_effect2, new Vector3(0,0,1), 0.7f);
	}
}
