/*
 * Watches each frame for the end of a level: a win reported by Level or a loss from a crash, a
 * failure or a 300-second limit. It shows the matching panel, disables the controls and zeroes
 * shared input, and on a win stores completion and time under the "l_" and "t_" keys.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour 
{
	public GameObject levelFinish;
	public GameObject gameOver;
	public GameObject control;
	public Text neden;
	public Text time;
	public Text level;
	public Text parked;
	bool updateCheck;
	
	public static bool isGameOver;
	
	Level lvl;
	int rnd;
	
	void Start () 
	{
		updateCheck = true;
		lvl = FindObjectOfType<Level>();
		// Random.Range with ints excludes the upper bound, so rnd is 0 to 3 and the rnd == 2 ad
		// check fires about one time in four.
		rnd = Random.Range(0,4);
		
		isGameOver = false;
	}
	
	
	void Update () 
	{
		// updateCheck is cleared by either outcome, so each level result is handled only once.
		if (updateCheck)
		{
			LevelFinish();
			GameOver();
		}
	}
	
	void LevelFinish()
	{
		// A game over in the same moment takes precedence, so a finished level after a loss is not
		// recorded.
		if (Level.isFinishedLevel && isGameOver == false)
		{
			levelFinish.SetActive(true);
			Reset();
			
			int seconds = (int)Time.timeSinceLevelLoad;

			level.text = string.Empty +LevelsButton.LevelIndex;
			parked.text= string.Empty +lvl.araclar.Length;
			time.text = string.Empty +seconds;
			
			
			// LockLevels and ShowTime in the level menu read these keys, keyed by the index set in
			// LevelsButton.
			PlayerPrefs.SetInt("l_" +LevelsButton.LevelIndex, 1);
			PlayerPrefs.SetInt("t_" +LevelsButton.LevelIndex, seconds);
			updateCheck = false;
		}
	}

	
	void GameOver()
	{
		if (collision.gameOver || fail.m_failed || Time.timeSinceLevelLoad > 300)
		{
			isGameOver = true;
			gameOver.SetActive(true);
			Reset();
			// The checks run in this order, so a failure wins over a timeout and a timeout wins
			// over a crash when several are true.
			if (fail.m_failed && neden!= null)
			{
				neden.text = "Mission Failed";
			}
			else if (neden != null && Time.timeSinceLevelLoad > 300)
			{
				neden.text = "Time Is Up";
			}
			else if (neden != null)
			{
				neden.text = "Crashed";
			}
			
			if (rnd == 2)
			{
				Reklam();
			}
			updateCheck = false;
		}
	}
	
	void Reset()
	{
		control.SetActive(false);
		EVP.VehicleStandardInput.gaz = 0;
		EVP.VehicleStandardInput.fren = 0;
		EVP.VehicleStandardInput.brake = 0;
		steer.wheelAngle = 0f;
	}
	
	void Reklam ()
	{
		StartCoroutine(reklam_gec());
	}
	
	IEnumerator reklam_gec()
	{
		yield return new WaitForSeconds(0.7f);
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
	}
}
