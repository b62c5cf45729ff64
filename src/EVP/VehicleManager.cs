using UnityEngine;

namespace EVP
{
	/// <summary>
	/// Only the selected car takes the controls. Level.Awake sets defaultVehicle before Start.
	/// </summary>
	public class VehicleManager : MonoBehaviour {

		public GameObject[] cars;
		public GameObject[] driver;
		public int defaultVehicle;
		[HideInInspector]
		public GameObject stop;

		void Start ()
		{
			SelectVehicle (defaultVehicle);
		}

		public void SelectVehicle (int index)
		{
			for (int i = 0; i < cars.Length; i++)
			{
				cars[i].GetComponent<VehicleStandardInput> ().enabled = i == index;
			}

			// The brake light is the car's child named "stop". Some cars have none.
			Transform light = cars[index].transform.Find ("stop");
			stop = light != null ? light.gameObject : null;
		}
	}
}
