/*
 * Builds the play area for the chosen level when the scene wakes. It picks the level prefab by the
 * 1-based static index, adds one of four city prefabs and recolours some of seven shared
 * materials, then switches on the spawner object. button_ic.Next_Level moves the index forward and
 * reloads the scene, so this Awake runs again for each level. Each SetColor changes the Material
 * object itself, so every renderer sharing it takes the colour. Slots a level leaves out keep
 * whatever value the material already holds.
 */
using UnityEngine;
using EVP;

namespace EVP
{
public class level_secimi : MonoBehaviour {

	/// <summary>
	/// Level prefabs in play order, where level n is lvl[n-1]. The array needs at least as many
	/// entries as the highest index that can be reached, and Next_Level stops at 40.
	/// </summary>
	public GameObject[] lvl;
	/// <summary>
	/// Four city prefabs, cycled in blocks of five levels: 1-5 and 21-25 use city[0], 6-10 and
	/// 26-30 use city[1], 11-15 and 31-35 use city[2], and 16-20 and 36-40 use city[3].
	/// </summary>
	public GameObject[] city;
	/// <summary>
	/// Materials whose _DiffuseColor the level blocks overwrite. The blocks use indices 0 to 6, so
	/// the array needs at least seven entries.
	/// </summary>
	public Material[] c_color;
	/// <summary>
	/// Activated at the end of Awake whatever the index, including when no level was built.
	/// </summary>
	public GameObject t_spawner;

	private int r_num;
	private int car_index;

	/// <summary>
	/// Awake runs on every scene load, so each Restart or Next_Level reload builds the level, city
	/// and colours again from the current static index.
	/// </summary>
	void Awake ()
	{
		// LevelsButton.LevelIndex is 1-based: level n uses lvl[n-1]. 0 (a button whose name is not
		// a number) and -1 (no level chosen) build no level.
		if(LevelsButton.LevelIndex>=1)
		{
			
			// Spawned at the world origin with no rotation, the same pose the city gets, so the
			// two prefabs line up by their own authored positions. An index past the end of lvl
			// throws here, which stops the rest of Awake, including the spawner activation.
			Instantiate(lvl[LevelsButton.LevelIndex-1],new Vector3(0,0,0),Quaternion.identity);

		 #region levels and cities
		 // The blocks below are separate ifs rather than else-ifs, but at most one matches because
		 // each tests a different value. An index above 40 gets its level prefab but no city and
		 // no colour changes.
		 if(LevelsButton.LevelIndex==1){

			Instantiate(city[0],new Vector3(0,0,0),Quaternion.identity);

			// The colours are Color32 bytes in red, green, blue, alpha order. Alpha is 255 in
			// every call, so every tint is fully opaque. Level 1 sets only slots 0 and 3.
			SetColor(c_color[0],0,120,255,255);
			SetColor(c_color[3],0,65,255,255);

		}

		// Only slot 4 changes here, and the other six keep what they held before. For example,
		// after level 1, slot 0 still shows 0,120,255 and slot 3 still shows 0,65,255.
		if (LevelsButton.LevelIndex == 2) {
			
			Instantiate(city[0],new Vector3(0,0,0),Quaternion.identity);
			
			SetColor (c_color [4], 174, 184, 0, 255);
		}
		// Slot 6 gets the grey 70,70,70, which levels 10, 13, 14, 18, 31 and 40 also use.
		if (LevelsButton.LevelIndex == 3) {
			
			Instantiate(city[0],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [1], 255, 0, 0, 255);
			SetColor (c_color [6], 70, 70, 70, 255);
		}
		if (LevelsButton.LevelIndex == 4) {
			
			Instantiate(city[0],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 70, 150, 255);
			SetColor (c_color [1], 255, 185, 0, 255);
			SetColor (c_color [5], 0, 140, 255, 255);
		}
		if (LevelsButton.LevelIndex == 5) {
			
			Instantiate(city[0],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [3], 255, 185, 0, 255);
			SetColor (c_color [4], 200, 200, 200, 255);
			SetColor (c_color [6], 100, 190, 70, 255);
		}
		// Level 6 is the first on city[1] and the first level to set slot 2. Levels 1 to 5 leave
		// slot 2 as the material already held it.
		if (LevelsButton.LevelIndex == 6) {
			
			Instantiate(city[1],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [2], 204, 206, 162, 255);
			SetColor (c_color [3], 0, 200, 255, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
		}
		// Level 7 leaves slots 0 to 2 untouched, so those slots show whatever the previously
		// played level left in them.
		if (LevelsButton.LevelIndex == 7) {
			
			Instantiate(city[1],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [3], 0, 65, 255, 255);
			SetColor (c_color [4], 200, 200, 200, 255);
			SetColor (c_color [5], 140, 140, 140, 255);
			SetColor (c_color [6], 40, 85, 255, 255);
		}
		if (LevelsButton.LevelIndex == 8) {
			
			Instantiate(city[1],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 70, 150, 255);
			SetColor (c_color [1], 255, 0, 0, 255);
			SetColor (c_color [2], 160, 110, 80, 255);
			SetColor (c_color [3], 220, 220, 220, 255);
		}
		if (LevelsButton.LevelIndex == 9) {
			
			Instantiate(city[1],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [3], 0, 65, 255, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [5], 0, 140, 255, 255);
			SetColor (c_color [6], 100, 190, 70, 255);
		}
		if (LevelsButton.LevelIndex == 10)
		 {
			
			Instantiate(city[1],new Vector3(0,0,0),Quaternion.identity);
			
			SetColor (c_color [0], 0, 120, 255, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [5], 0, 140, 255, 255);
			SetColor (c_color [6], 70, 70, 70, 255);
		}
		// Level 11 is the first on city[2]. From here the blocks set four to six slots each, and
		// the rest still carry over.
		if (LevelsButton.LevelIndex == 11) {
			
			Instantiate(city[2],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [2], 160, 110, 80, 255);
			SetColor (c_color [4], 200, 200, 200, 255);
			SetColor (c_color [5], 255, 0, 0, 255);
			SetColor (c_color [6], 100, 190, 70, 255);
		}
		if (LevelsButton.LevelIndex == 12) {
			
			Instantiate(city[2],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 255, 207, 28, 255);
			SetColor (c_color [1], 25, 65, 255, 255);
			SetColor (c_color [3], 220, 220, 220, 255);
			SetColor (c_color [5], 140, 140, 140, 255);
		}
		if (LevelsButton.LevelIndex == 13) {
			
			Instantiate(city[2],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 70, 150, 255);
			SetColor (c_color [1], 25, 65, 255, 255);
			SetColor (c_color [3], 255, 185, 0, 255);
			SetColor (c_color [5], 255, 0, 0, 255);
			SetColor (c_color [6], 70, 70, 70, 255);
		}
		if (LevelsButton.LevelIndex == 14) {
			
			Instantiate(city[2],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 70, 150, 255);
			SetColor (c_color [1], 255, 140, 40, 255);
			SetColor (c_color [3], 255, 185, 0, 255);
			SetColor (c_color [5], 255, 0, 0, 255);
			SetColor (c_color [6], 70, 70, 70, 255);
		}
		// Slots 0 and 6 both become 255,0,0 here. They are separate materials, so writing one does
		// not change the other.
		if (LevelsButton.LevelIndex == 15) {
			
			Instantiate(city[2],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 255, 0, 0, 255);
			SetColor (c_color [3], 0, 200, 255, 255);
			SetColor (c_color [4], 174, 184, 0, 255);
			SetColor (c_color [5], 0, 140, 255, 255);
			SetColor (c_color [6], 255, 0, 0, 255);
		}
		if (LevelsButton.LevelIndex == 16) {
			
			// Level 16 is the first on city[3], which stays in use through level 20.
			Instantiate(city[3],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 120, 255, 255);
			SetColor (c_color [2], 200, 200, 200, 255);
			SetColor (c_color [3], 0, 65, 255, 255);
			SetColor (c_color [4], 174, 184, 0, 255);
			SetColor (c_color [5], 140, 140, 140, 255);
		}
		if (LevelsButton.LevelIndex == 17) {
			
			Instantiate(city[3],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [2], 204, 206, 162, 255);
			SetColor (c_color [3], 220, 220, 220, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [5], 0, 140, 255, 255);
			SetColor (c_color [6], 40, 85, 255, 255);
		}
		if (LevelsButton.LevelIndex == 18) {
			
			Instantiate(city[3],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [2], 204, 206, 162, 255);
			SetColor (c_color [3], 0, 65, 255, 255);
			SetColor (c_color [4], 174, 184, 0, 255);
			SetColor (c_color [5], 0, 140, 255, 255);
			SetColor (c_color [6], 70, 70, 70, 255);
		}
		if (LevelsButton.LevelIndex == 19) {
			
			Instantiate(city[3],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 255, 0, 0, 255);
			SetColor (c_color [1], 255, 185, 0, 255);
			SetColor (c_color [3], 255, 185, 0, 255);
			SetColor (c_color [4], 200, 200, 200, 255);
			SetColor (c_color [5], 140, 140, 140, 255);
		}
		// Level 20 sets six slots but not slot 0. When played straight after level 19, slot 0
		// keeps the 255,0,0 that level 19 wrote.
		if (LevelsButton.LevelIndex == 20) {
			
			Instantiate(city[3],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [1], 255, 140, 40, 255);
			SetColor (c_color [2], 80, 110, 160, 255);
			SetColor (c_color [3], 0, 200, 255, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [5], 255, 0, 0, 255);
			SetColor (c_color [6], 40, 85, 255, 255);
		}
		// From 21 the city cycle restarts on city[0], but the level prefab is lvl[20]. The same
		// city therefore gets a different layout and palette.
		if (LevelsButton.LevelIndex == 21) {
			
			Instantiate(city[0],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 70, 150, 255);
			SetColor (c_color [1], 255, 140, 40, 255);
			SetColor (c_color [2], 160, 110, 80, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [5], 255, 0, 0, 255);
			SetColor (c_color [6], 40, 85, 255, 255);
		}
		if (LevelsButton.LevelIndex == 22) {
			
			Instantiate(city[0],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 255, 0, 0, 255);
			SetColor (c_color [1], 255, 0, 0, 255);
			SetColor (c_color [2], 160, 110, 80, 255);
			SetColor (c_color [3], 255, 185, 0, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [6], 40, 85, 255, 255);
		}
		if (LevelsButton.LevelIndex == 23) {
			
			Instantiate(city[0],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 70, 150, 255);
			SetColor (c_color [2], 80, 110, 160, 255);
			SetColor (c_color [3], 220, 220, 220, 255);
			SetColor (c_color [4], 174, 184, 0, 255);
			SetColor (c_color [5], 0, 140, 255, 255);
			SetColor (c_color [6], 40, 85, 255, 255);
		}
		// Level 24 sets every slot except 2, so slot 2 depends on the level played before it.
		if (LevelsButton.LevelIndex == 24) {
			
			Instantiate(city[0],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 255, 0, 0, 255);
			SetColor (c_color [1], 255, 140, 40, 255);
			SetColor (c_color [3], 0, 65, 255, 255);
			SetColor (c_color [4], 200, 200, 200, 255);
			SetColor (c_color [5], 255, 0, 0, 255);
			SetColor (c_color [6], 100, 190, 70, 255);
		}
		if (LevelsButton.LevelIndex == 25) {
			
			Instantiate(city[0],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 120, 255, 255);
			SetColor (c_color [1], 255, 140, 40, 255);
			SetColor (c_color [3], 0, 200, 255, 255);
			SetColor (c_color [4], 174, 184, 0, 255);
			SetColor (c_color [5], 255, 0, 0, 255);
			SetColor (c_color [6], 40, 85, 255, 255);
		}
		if (LevelsButton.LevelIndex == 26) {
			
			Instantiate(city[1],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 70, 150, 255);
			SetColor (c_color [2], 80, 110, 160, 255);
			SetColor (c_color [3], 255, 185, 0, 255);
			SetColor (c_color [4], 174, 184, 0, 255);
			SetColor (c_color [5], 0, 140, 255, 255);
			SetColor (c_color [6], 40, 85, 255, 255);
		}
		if (LevelsButton.LevelIndex == 27) {
			
			Instantiate(city[1],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 120, 255, 255);
			SetColor (c_color [1], 255, 185, 0, 255);
			SetColor (c_color [2], 80, 110, 160, 255);
			SetColor (c_color [3], 220, 220, 220, 255);
			SetColor (c_color [5], 0, 140, 255, 255);
			SetColor (c_color [6], 100, 190, 70, 255);
		}
		// Levels 28 and 29 both set slots 0 to 5 and leave slot 6 as it was.
		if (LevelsButton.LevelIndex == 28) {
			
			Instantiate(city[1],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 70, 150, 255);
			SetColor (c_color [1], 255, 140, 40, 255);
			SetColor (c_color [2], 80, 110, 160, 255);
			SetColor (c_color [3], 0, 200, 255, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [5], 140, 140, 140, 255);
		}
		if (LevelsButton.LevelIndex == 29) {
			
			Instantiate(city[1],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 255, 207, 28, 255);
			SetColor (c_color [1], 255, 0, 0, 255);
			SetColor (c_color [2], 160, 110, 80, 255);
			SetColor (c_color [3], 0, 200, 255, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [5], 140, 140, 140, 255);
		}
		if (LevelsButton.LevelIndex == 30) {
			
			Instantiate(city[1],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 255, 207, 28, 255);
			SetColor (c_color [1], 255, 140, 40, 255);
			SetColor (c_color [3], 0, 200, 255, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [5], 255, 0, 0, 255);
			SetColor (c_color [6], 40, 85, 255, 255);
		}
		// From level 31 on, every block sets all seven slots, so these palettes no longer depend
		// on which level ran earlier.
		if (LevelsButton.LevelIndex == 31) {
			
			Instantiate(city[2],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 120, 255, 255);
			SetColor (c_color [1], 25, 65, 255, 255);
			SetColor (c_color [2], 204, 206, 162, 255);
			SetColor (c_color [3], 220, 220, 220, 255);
			SetColor (c_color [4], 174, 184, 0, 255);
			SetColor (c_color [5], 255, 0, 0, 255);
			SetColor (c_color [6], 70, 70, 70, 255);
		}
		if (LevelsButton.LevelIndex == 32) {
			
			Instantiate(city[2],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 255, 207, 28, 255);
			SetColor (c_color [1], 255, 0, 0, 255);
			SetColor (c_color [2], 200, 200, 200, 255);
			SetColor (c_color [3], 0, 65, 255, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [5], 0, 140, 255, 255);
			SetColor (c_color [6], 255, 0, 0, 255);
		}
		if (LevelsButton.LevelIndex == 33) {
			
			Instantiate(city[2],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 70, 150, 255);
			SetColor (c_color [1], 255, 140, 40, 255);
			SetColor (c_color [2], 80, 110, 160, 255);
			SetColor (c_color [3], 255, 185, 0, 255);
			SetColor (c_color [4], 174, 184, 0, 255);
			SetColor (c_color [5], 0, 140, 255, 255);
			SetColor (c_color [6], 40, 85, 255, 255);
		}
		if (LevelsButton.LevelIndex == 34) {
			
			Instantiate(city[2],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 70, 150, 255);
			SetColor (c_color [1], 255, 140, 40, 255);
			SetColor (c_color [2], 80, 110, 160, 255);
			SetColor (c_color [3], 0, 200, 255, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [5], 255, 0, 0, 255);
			SetColor (c_color [6], 100, 190, 70, 255);
		}
		if (LevelsButton.LevelIndex == 35) {
			
			Instantiate(city[2],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 255, 207, 28, 255);
			SetColor (c_color [1], 255, 140, 40, 255);
			SetColor (c_color [2], 80, 110, 160, 255);
			SetColor (c_color [3], 255, 185, 0, 255);
			SetColor (c_color [4], 174, 184, 0, 255);
			SetColor (c_color [5], 0, 140, 255, 255);
			SetColor (c_color [6], 40, 85, 255, 255);
		}
		if (LevelsButton.LevelIndex == 36) {
			
			Instantiate(city[3],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 70, 150, 255);
			SetColor (c_color [1], 255, 0, 0, 255);
			SetColor (c_color [2], 80, 110, 160, 255);
			SetColor (c_color [3], 0, 65, 255, 255);
			SetColor (c_color [4], 200, 200, 200, 255);
			SetColor (c_color [5], 140, 140, 140, 255);
			SetColor (c_color [6], 255, 0, 0, 255);
		}
		if (LevelsButton.LevelIndex == 37) {
			
			Instantiate(city[3],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 70, 150, 255);
			SetColor (c_color [1], 255, 140, 40, 255);
			SetColor (c_color [2], 80, 110, 160, 255);
			SetColor (c_color [3], 0, 200, 255, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [5], 255, 0, 0, 255);
			SetColor (c_color [6], 40, 85, 255, 255);
		}
		if (LevelsButton.LevelIndex == 38) {
			
			Instantiate(city[3],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 255, 207, 28, 255);
			SetColor (c_color [1], 255, 0, 0, 255);
			SetColor (c_color [2], 200, 200, 200, 255);
			SetColor (c_color [3], 0, 65, 255, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [5], 0, 140, 255, 255);
			SetColor (c_color [6], 255, 0, 0, 255);
		}
		if (LevelsButton.LevelIndex == 39) {
			
			Instantiate(city[3],new Vector3(0,0,0),Quaternion.identity);

			// Slot 2 is written before slot 1 here. The order has no effect, because each call
			// writes a different material.
			SetColor (c_color [0], 255, 207, 28, 255);
			SetColor (c_color [2], 204, 206, 162, 255);
			SetColor (c_color [1], 255, 140, 40, 255);
			SetColor (c_color [3], 0, 200, 255, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [5], 255, 0, 0, 255);
			SetColor (c_color [6], 40, 85, 255, 255);
		}
		// This is the last block. button_ic.Next_Level sends a player at level 40 back to scene 0
		// instead of raising the index to 41.
		if (LevelsButton.LevelIndex == 40) {
			
			Instantiate(city[3],new Vector3(0,0,0),Quaternion.identity);

			SetColor (c_color [0], 0, 70, 150, 255);
			SetColor (c_color [1], 255, 140, 40, 255);
			SetColor (c_color [2], 80, 110, 160, 255);
			SetColor (c_color [3], 0, 200, 255, 255);
			SetColor (c_color [4], 255, 0, 0, 255);
			SetColor (c_color [5], 140, 140, 140, 255);
			SetColor (c_color [6], 70, 70, 70, 255);
		}
		#endregion
	}
	// This runs outside the index check, so the spawner turns on even when LevelIndex is 0 or -1
	// and no level was built.
	t_spawner.SetActive (true);


}


	 /// <summary>
	 /// Writes the colour into the _DiffuseColor property of the given material. Color32 bytes map
	 /// to 0-1 floats by dividing by 255, so 120 becomes about 0.47.
	 /// </summary>
	 void SetColor (Material mat, byte r, byte g, byte b, byte a)
		 {
			 mat.SetColor ("_DiffuseColor", new Color32 (r, g, b, a));
		 }

}
}
