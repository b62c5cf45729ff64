/*
 * Runs the main menu: it loads scene 1, opens and closes settings, and quits on Escape. It stores
 * the control mode (0 Steering, 1 Arrow, 2 Tilt) and the sound volume in PlayerPrefs, and opens
 * the stored web and store links.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour 
{	
	public GameObject settings;
	public Text settings_text;
	public Slider sound;
	int control;
	
	string face = "https://www.facebook.com/examplestudio.parking";
	string youTube = "https://www.youtube.com/channel/YOUTUBE_CHANNEL_ID/videos";
	string more = "https://play.google.com/store/apps/developer?id=Example+Studio";
	string rate = "market://details?id=com.examplestudio.carparkingvalet";
	
	void Start () 
	{
		// Any stored value other than 1 or 2 shows as Steering, the same as the mode 0 that
		// Control writes.
		control = PlayerPrefs.GetInt("control", 0);
		if (control == 2)
		{
			settings_text.text = "Tilt";
		}
		else if (control == 1)
		{
			settings_text.text = "Arrow";
		}
		else
		{
			settings_text.text = "Steering";
		}
		
		// The slider starts at 0.5 when no volume has been saved.
		sound.value = PlayerPrefs.GetFloat("sound", 0.5f);
	}
	
    public void Play()
    {
    	SceneManager.LoadScene(1);
	}
	
	public void Settings()
	{
		settings.SetActive(true);
	}
	
	public void Settings_close()
	{
		settings.SetActive(false);
	}
	
	void Update()
	{
		// On Android the system back button arrives as Escape, so it also quits.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	//Ayarlar
	public void Control()
	{
		// Each press steps the mode 0, 1, 2 and back to 0, then saves the new mode at once.
		control++;
		if (control > 2)
		{
			control = 0;
		}
		
		if (control == 2)
		{
			settings_text.text = "Tilt";
			PlayerPrefs.SetInt("control", 2);	
		}
		else if (control == 1)
		{
			settings_text.text = "Arrow";
			PlayerPrefs.SetInt("control", 1);
		}
		else
		{
			settings_text.text = "Steering";
			PlayerPrefs.SetInt("control", 0);
		}
	}
	
	public void Slider_Sound()
	{
		// Called as the slider changes and saves the current value directly.
		PlayerPrefs.SetFloat("sound", sound.value);
	}
	
	public void Face()
	{
		Application.OpenURL(face);
	}
	
	public void YouTube()
	{
		Application.OpenURL(youTube);
	}
	
	public void More()
	{
		Application.OpenURL(more);
	}
	
	public void Rate()
	{
		Application.OpenURL(rate);
	}
}
