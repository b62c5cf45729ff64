/*
 * Shows the stored time for the level named by the parent object, read from the "t_" key that
 * GameManager writes; unplayed levels show 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowTime : MonoBehaviour 
{
	string levelName;
	string tm;
	int i = 0;

	Text time;
	void Start () 
	{
		time = GetComponent<Text>();
		
		levelName = transform.parent.name;
		int.TryParse(levelName, out i);
		
		tm = "t_" + i;
		time.text = string.Empty +PlayerPrefs.GetInt(tm, 0);
	}
}
