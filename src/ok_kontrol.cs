/*
 * Turns the held left and right button flags into steer.wheelAngle. The angle moves 900 units per
 * second, is clamped to 500 or -500 while a button is held, and eases back to 0 after release.
 */
using UnityEngine;
using EVP;

public class ok_kontrol : MonoBehaviour {
	/// <summary>
	/// Static, so values outlive scene loads. Start resets only the two hold flags, and the return
	/// flags clear themselves once the angle reaches 0.
	/// </summary>
	public static  bool sag_deger,sol_deger,sag_deger2,sol_deger2;
	
	void Start () 
	{
			sag_deger = false;
			sol_deger = false;
		        
	}
    void Update () 
	{
		if (sol_deger == true)
		{
							// At 60 fps this adds 15 per frame, so turning from 0 to 500 takes
							// about 0.56 s.
							steer.wheelAngle = steer.wheelAngle + Time.deltaTime * 900;   
			if (steer.wheelAngle > 500) {
				steer.wheelAngle = 500;
                
                                                    }
				}
		else if	(sol_deger == false && sol_deger2 == true)
		{
						steer.wheelAngle = steer.wheelAngle - Time.deltaTime * 900;   
			if (steer.wheelAngle<0) {
				steer.wheelAngle = 0;
				sol_deger2=false;
			}
		} 
		
		if (sag_deger == true)
		{
							steer.wheelAngle = steer.wheelAngle -Time.deltaTime * 900; 
			if (steer.wheelAngle < -500) {
				steer.wheelAngle = -500;
				}
		 }
		 else if (sag_deger == false && sag_deger2 == true)
		 {
						steer.wheelAngle = steer.wheelAngle + Time.deltaTime * 900; 
			if (steer.wheelAngle>0) {
				steer.wheelAngle = 0;
				sag_deger2=false;
			}
		 }
	}

}
