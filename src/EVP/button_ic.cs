/*
 * Handles the on-screen buttons during a drive. Press and release handlers write static input
 * flags that VehicleStandardInput and ok_kontrol read, and the menu handlers pause, resume or
 * reload scenes. Time.timeScale and AudioListener.pause are global and outlive a scene load, so
 * the _pause variants reset them after starting the load.
 */
using UnityEngine;
using EVP;
using UnityEngine.SceneManagement;

namespace EVP
{
	public class button_ic : MonoBehaviour {

		VehicleStandardInput v_input;
		public VehicleManager v_manager;
		public GameObject pausePanel;
        public GameObject[] controls;
        private int str_control;

		void OnEnable ()
		{
			if (v_input == null)
				v_input = GetComponent <VehicleStandardInput> ();

			v_manager = FindObjectOfType<VehicleManager> ();
		}

        void  Start (){
             
        // The saved control scheme index, default 0, picks which entry of controls is shown. A
        // saved value outside the array throws here, and the sound volume line below is then never
        // reached.
        str_control = PlayerPrefs.GetInt("control",0);
        controls[str_control].SetActive(true);

        AudioListener.volume = PlayerPrefs.GetFloat("sound",0.5f);
    }


		public void Gaz () 
		{
			VehicleStandardInput.gaz = 1;
		}

		public void Gaz_Cek () 
		{
			VehicleStandardInput.gaz = 0;
		}

		public void Fren ()
		{
			VehicleStandardInput.fren = 1;
			if (v_manager.stop != null)
				v_manager.stop.SetActive(true);
			
		}

		public void Fren_Cek ()
		{
			VehicleStandardInput.fren = 0;
			if (v_manager.stop != null)
				v_manager.stop.SetActive(false);
		}

		public void Sol ()
		{
			ok_kontrol.sol_deger = true;
		}

		/// <summary>
		/// Release clears the hold flag and raises sol_deger2, which makes ok_kontrol turn the
		/// wheel back toward zero and then clear that flag itself.
		/// </summary>
		public void Sol_Cek ()
		{
			ok_kontrol.sol_deger = false;
			ok_kontrol.sol_deger2 = true;
		}

		public void Sag ()
		{
			ok_kontrol.sag_deger = true;
		}

		public void Sag_Cek ()
		{
			ok_kontrol.sag_deger = false;
			ok_kontrol.sag_deger2 = true;
		}

		public void Ana_Menu () 
		{
			SceneManager.LoadScene (0);
		}

		public void LevelSelect () 
		{
			SceneManager.LoadScene(1);
		}

		public void Restart () 
		{
			SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
		}

		public void Pause () 
		{
            Time.timeScale=0;
			AudioListener.pause = true;
			pausePanel.SetActive (true);
		}

		public void Ana_Menu_pause () 
		{
			SceneManager.LoadScene (0);
			// LoadScene only takes effect later in the frame, so PauseClose still runs and the new
			// scene starts with time and audio running again.
			PauseClose ();
		}

		public void LevelSelect_pause () 
		{
			SceneManager.LoadScene(1);
			PauseClose ();
		}

		public void Restart_pause () 
		{
			SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
			PauseClose ();
		}

		public void Continue () 
		{
			PauseClose ();
			pausePanel.SetActive (false);
		}

		void PauseClose ()
		{
            Time.timeScale=1;
			AudioListener.pause = false;
		}

		public void Next_Level ()
		{
			// At 40 it returns to scene 0. Otherwise the index goes up and the reload runs
			// level_secimi.Awake with it, so 12 becomes 13 and the scene is rebuilt for level 13.
			if (LevelsButton.LevelIndex == 40) {
				SceneManager.LoadScene(0);
			} else {
					LevelsButton.LevelIndex++;
					Restart ();

			}
		}
	}
}
