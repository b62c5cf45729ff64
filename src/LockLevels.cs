/*
 * Removes this lock overlay when the level before its parent's number has been completed; for
 * example, a parent named "3" checks the key "l_2" for a nonzero value.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockLevels : MonoBehaviour 
{
	string levelName;
	string lvl;
	int i = 0;

	void Start () 
	{	
		levelName = transform.parent.name;
		int.TryParse(levelName, out i);
		
		i--;
		
		lvl = "l_" + i;
		if (PlayerPrefs.GetInt(lvl,0) != 0)
		{
			Destroy(this.gameObject);
		}
	}
}
