/*
 * When this object is disabled, it resets the shared static input state: the ok_kontrol arrow
 * flags go back to their starting pair, the throttle and brake values are zeroed, and the steer
 * wheel angle returns to zero.
 */
using UnityEngine;
using EVP;
using UnityStandardAssets.CrossPlatformInput;

public class ResetCar : MonoBehaviour 
{
	void OnDisable()
	{
		ok_kontrol.sol_deger = false;
		ok_kontrol.sol_deger2 = true;
		ok_kontrol.sag_deger = false;
		ok_kontrol.sag_deger2 = true;
		EVP.VehicleStandardInput.gaz = 0;
		EVP.VehicleStandardInput.fren = 0;
		EVP.VehicleStandardInput.brake = 0;
		steer.wheelAngle = 0f;
	}
}
