/*
 * When this object starts, it initializes the ad wrapper and preloads an ad, so later showAd calls
 * in GameManager and LevelsButton have one ready.
 */
using UnityEngine;

public class Reklam_Yukle : MonoBehaviour 
{
	void Start () 
	{
		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();
	}
}
