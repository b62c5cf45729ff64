/*
 * Handles the level-select screen: a level button parses its own object name into the static
 * LevelIndex and loads scene 2 asynchronously with a fill bar. Sag and Sol slide two level pages
 * between the left, middle and right anchors, and Start shows an ad about one time in four.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelsButton : MonoBehaviour {

	public string levelName;
	/// <summary>
	/// The value stays -1 until a button is pressed; GameManager uses it to build the saved keys.
	/// </summary>
	public static int LevelIndex = -1;
	public GameObject loading;
	
	public GameObject l_1;
	public GameObject l_2;
	
	public RectTransform orta;
	public RectTransform sol;
	public RectTransform sag;
	
	public Image loading_img;
	
	int rnd;
	
	void Start () 
	{
		rnd = Random.Range(0,4);
		if (rnd == 1)
		{
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
		}
	}

    public void Bas()
    {
		// Buttons are named by their number; a name that is not a number gives level 0.
		levelName = gameObject.name;
		if (!int.TryParse(levelName, out LevelIndex))
		{
			LevelIndex = 0;
		}
		
        StartCoroutine(LoadGameScene());
    }
	
	public void Sag()
	{
		// Sag brings l_2 to the middle and moves l_1 to the left anchor; Sol does the reverse with
		// the right anchor.
		iTween.MoveTo(l_2, iTween.Hash("islocal", true, "position", new Vector3(orta.localPosition.x, orta.localPosition.y, 0), "easeType", iTween.EaseType.easeInBack, "time", 1f));
		iTween.MoveTo(l_1,  iTween.Hash("islocal", true, "position", new Vector3(sol.localPosition.x, sol.localPosition.y, 0), "easeType", iTween.EaseType.easeInBack, "time", 1f));
	}
	
	public void Sol()
	{
		iTween.MoveTo(l_1,  iTween.Hash("islocal", true, "position", new Vector3(orta.localPosition.x, orta.localPosition.y, 0), "easeType", iTween.EaseType.easeInBack, "time", 1f));
		iTween.MoveTo(l_2, iTween.Hash("islocal", true, "position", new Vector3(sag.localPosition.x, sag.localPosition.y, 0), "easeType", iTween.EaseType.easeInBack, "time", 1f));
	}
	
	IEnumerator LoadGameScene()
	{
		loading.SetActive(true);
		AsyncOperation async = SceneManager.LoadSceneAsync(2);
		
		while (!async.isDone)
		{
			// The fill follows the load progress, read once per frame until the operation reports
			// done.
			loading_img.fillAmount = async.progress;
			yield return new WaitForEndOfFrame ();
		}
	}
}
