// The start: does the host's part. It registers the scenes as the engine's build list (blank
// placeholders wired the way the scripts expect), loads scene 0 and reads commands from standard
// input, one a line, passing them in as clicks, keys, touches and physics events.
using System;
using System.Globalization;
using System.Linq;
using Assets.Source.GarageSystem;
using Assets.Source.UI.Components;
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public static class Program
{
	/// <summary>The seven level materials are assets: they outlive scene loads.</summary>
	public static readonly Material[] materials = Enumerable.Range (0, 7).Select (i => new Material { name = "c_color" + i }).ToArray ();

	public static void Main ()
	{
		// Register has to fill Player.scenes before the first load, since Load indexes that list;
		// index 0 is the Menu scene.
		Register ();
		Player.Load (0);
		string line;
		// Input ends at the end of the stream or at a line that trims to quit. No frame runs
		// between commands: Start, Update and time move only on a wait command.
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit")
		{
			// Runs of spaces count as one separator, and a blank line gives no words and is
			// skipped.
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// A failing command is printed and the loop goes on; failures include a missing word,
			// a bad number, an unknown key name or an inactive object.
			try { if (words.Length > 0) Run (words); }
			catch (Exception e) { Console.WriteLine ("error: " + e.Message); }
		}
	}

	public static void Register ()
	{
		// Clearing first keeps the build indexes the same on a second call: Menu 0, Levels 1, Game
		// 2, Garage 3, Drive 4.
		Player.scenes.Clear ();
		Player.scenes.Add (("Menu", MenuScene));
		Player.scenes.Add (("Levels", LevelsScene));
		Player.scenes.Add (("Game", GameScene));
		Player.scenes.Add (("Garage", () => { var g = Make ("GarageMaster"); g.AddComponent<GarageMaster> ().swipeHandler = g.AddComponent<SwipeHandler> (); }));
		Player.scenes.Add (("Drive", DriveScene));
	}

	static void Run (string[] words)
	{
		switch (words[0])
		{
			// Builds the scene at once, destroying every root object first, rather than at the end
			// of a frame as SceneManager.LoadScene does.
			case "load": Player.Load (int.Parse (words[1])); break;
			// Form: send object method. The method is called without an argument value on each
			// component of that object that has it.
			case "send": Find (words[1]).SendMessage (words[2]); break;
			case "slide":
				Find (words[1]).GetComponent<Slider> ().value = Number (words[2]);
				// The sound slider's change event is wired to Menu.Slider_Sound.
				if (words[1] == "sound") Find ("Menu").SendMessage ("Slider_Sound");
				break;
			case "hold": Input.held.Add (Enum.Parse<KeyCode> (words[1])); break;
			case "release": Input.held.Remove (Enum.Parse<KeyCode> (words[1])); break;
			// A pressed key counts for the next frame only, because each frame clears Input.down
			// at its end, so follow it with wait.
			case "press": Input.down.Add (Enum.Parse<KeyCode> (words[1])); break;
			case "touch":
				Input.touches = words[1] == "none" ? new Touch[0]
					: new[] { new Touch { position = new Vector2 (Number (words[1]), Number (words[2])), phase = Enum.Parse<TouchPhase> (words[3]) } };
				break;
			case "tilt": Input.acceleration = new Vector3 (Number (words[1]), 0, 0); break;
			case "enter": case "stay": case "exit":
				// Example: stay spot0 car0 sends OnTriggerStay to spot0 with car0's Collider, or
				// with null if car0 has none.
				Find (words[1]).SendMessage ("OnTrigger" + char.ToUpper (words[0][0]) + words[0].Substring (1), Find (words[2]).GetComponent<Collider> ());
				break;
			case "hit": Find (words[1]).SendMessage ("OnCollisionEnter", new Collision (Find (words[2]))); break;
			// Runs whole frames of 0.02 s: wait 1 runs 50 frames.
			case "wait": Player.Wait (Number (words[1])); break;
			case "show": Show (); break;
			default: Console.WriteLine ("unknown command: " + words[0]); break;
		}
	}

	/// <summary>
	/// Invariant culture, so a dot is the decimal mark whatever the machine's locale.
	/// </summary>
	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }
	/// <summary>
	/// Only active objects are found, and of several with one name the first created wins.
	/// </summary>
	static GameObject Find (string name) { return GameObject.Find (name) ?? throw new ArgumentException ("no active object " + name); }

	static void Show ()
	{
		Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name);
		// Root objects come in creation order, inactive ones included, but Print skips those.
		foreach (GameObject go in SceneManager.GetActiveScene ().GetRootGameObjects ()) Print (go.transform, "");
		foreach (string call in GUI.drawn) Console.WriteLine ("gui " + call);
		Console.WriteLine ("time scale " + Time.timeScale + ", volume " + AudioListener.volume + ", audio paused " + AudioListener.pause
			+ ", cursor " + Cursor.lockState + (Cursor.visible ? " shown" : " hidden"));
		Console.WriteLine ("urls opened: " + string.Join (" ", Application.openedURLs) + "; quit " + Application.quitCalled + "; ads shown " + StartApp.StartAppWrapper.adsShown);
		Console.WriteLine ("materials: " + string.Join ("; ", materials.Select (m => m.ToString ())));
	}

	static void Print (Transform t, string indent)
	{
		// An inactive object is left out with everything under it, even children that are active
		// themselves.
		if (!t.gameObject.activeSelf) return;
		Console.WriteLine (indent + t.name + " at " + t.position + " turned " + t.rotation.eulerAngles + " scale " + t.localScale
			+ string.Concat (t.gameObject.GetComponents<Component> ().Select (c => c.ToString ()).Where (s => s != null).Select (s => ", " + s)));
		for (int i = 0; i < t.childCount; i++) Print (t.GetChild (i), indent + "  ");
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var go = new GameObject (name) { tag = tag };
		go.transform.parent = parent?.transform;
		// These builders run while Player.building is set, so turning an object off only records
		// it. Player.Load afterwards wakes just the behaviours that are active in the hierarchy.
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// The position is local to the parent, or it is the world position when there is no parent.
	/// </summary>
	static GameObject Make (string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = Make (name, parent);
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static Text Label (string name, GameObject parent) { return Make (name, parent).AddComponent<Text> (); }

	static void MenuScene ()
	{
		var menu = Make ("Menu").AddComponent<Menu> ();
		menu.settings = Make ("settings", menu.gameObject, false);
		menu.settings_text = Label ("control", menu.settings);
		menu.sound = Make ("sound", menu.settings).AddComponent<Slider> ();
		Make ("Reklam_Yukle").AddComponent<Reklam_Yukle> ();
	}

	static void LevelsScene ()
	{
		GameObject loading = Make ("loading", null, false);
		Image bar = Make ("bar", loading).AddComponent<Image> ();
		bar.fillAmount = 0;
		// The second page sits one screen width, 1920, to the right of the first.
		GameObject[] pages = { Make ("l_1"), Make ("l_2", null, 1920, 0, 0) };
		RectTransform[] slots = { Slot ("orta", 0), Slot ("sol", -1920), Slot ("sag", 1920) };
		// 0 is the page arrows' button; 1 to 40 the level buttons, 20 to a page.
		for (int i = 0; i <= 40; i++)
		{
			// Button i goes on page (i - 1) / 20, five to a row, 200 apart. For example, i = 17
			// gives page l_1, x = 16 % 5 * 200 = 200 and y = 16 % 20 / 5 * -200 = -600.
			GameObject button = i == 0 ? Make ("pages") : Make ("" + i, pages[(i - 1) / 20], (i - 1) % 5 * 200, (i - 1) % 20 / 5 * -200, 0);
			var b = button.AddComponent<LevelsButton> ();
			b.loading = loading;
			b.loading_img = bar;
			b.l_1 = pages[0];
			b.l_2 = pages[1];
			b.orta = slots[0];
			b.sol = slots[1];
			b.sag = slots[2];
			// Every level button but the first gets a lock child, and the page button gets neither
			// a lock nor a time label.
			if (i > 1) Make ("lock", button).AddComponent<LockLevels> ();
			if (i > 0) Label ("time", button).gameObject.AddComponent<ShowTime> ();
		}
	}

	static RectTransform Slot (string name, float x)
	{
		var slot = (RectTransform)new GameObject (name, typeof (RectTransform)).transform;
		slot.localPosition = new Vector3 (x, 0, 0);
		return slot;
	}

	static void GameScene ()
	{
		var levels = Make ("level_secimi").AddComponent<level_secimi> ();
		levels.c_color = materials;
		levels.city = Enumerable.Range (1, 4).Select (i => Make ("city" + i, levels.gameObject, false)).ToArray ();
		levels.t_spawner = Make ("t_spawner", null, false);
		// The traffic car is active itself but inactive in the hierarchy until its spawner is
		// turned on.
		Make ("traffic", levels.t_spawner, true, "TrafficCar").AddComponent<Collider> ();
		// Level n parks 1 + n % 3 cars, each from pos i into spot i.
		levels.lvl = new GameObject[40];
		for (int n = 1; n <= 40; n++)
		{
			GameObject prefab = levels.lvl[n - 1] = Make ("level" + n, levels.gameObject, false);
			var level = prefab.AddComponent<Level> ();
			// For example, level 1 gets cars 0 and 1, level 3 only car 0, and level 5 cars 0, 1
			// and 2.
			level.araclar = Enumerable.Range (0, 1 + n % 3).ToArray ();
			level.pos = level.araclar.Select (i => Make ("pos" + i, prefab, 4 * i, 0, 0)).ToArray ();
			foreach (int i in level.araclar)
			{
				// Each spot lies 8 units in z past its pos, with its front trigger one unit
				// further on and its rear trigger one unit back.
				GameObject spot = Make ("spot" + i, prefab, 4 * i, 0, 8);
				spot.AddComponent<Finish_Destroy> ();
				Make ("front" + i, spot, 0, 0, 1).AddComponent<Finish_On> ();
				Make ("rear" + i, spot, 0, 0, -1).AddComponent<Finish_Arka> ();
			}
			Make ("fail", prefab, -6, 0, 4).AddComponent<fail> ();
			var barrier = Make ("barrier", prefab, 0, 0, -6).AddComponent<Barrier> ();
			barrier.bariyer1 = Make ("bariyer1", barrier.gameObject, -1.5f, 1, 0);
			barrier.bariyer2 = Make ("bariyer2", barrier.gameObject, 1.5f, 1, 0);
			barrier.bariyer1.transform.localEulerAngles = barrier.bariyer2.transform.localEulerAngles = new Vector3 (0, 90, 0);
		}

		var vm = Make ("VehicleManager").AddComponent<VehicleManager> ();
		vm.cars = new GameObject[3];
		vm.driver = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject car = vm.cars[i] = Make ("car" + i, null, false, "Player");
			car.AddComponent<Rigidbody> ();
			car.AddComponent<Collider> ();
			car.AddComponent<VehicleController> ();
			car.AddComponent<VehicleStandardInput> ();
			car.AddComponent<VehicleVisuals> ().steeringWheel = Make ("wheel" + i, car).transform;
			car.AddComponent<collision> ();
			// This is the brake light that VehicleManager looks up by the name stop, and it starts
			// off.
			Make ("stop", car, false);
			GameObject driver = vm.driver[i] = Make ("driver" + i, car, false);
			driver.AddComponent<Animator> ();
			// The door Animation sits on an active child of the car, not on the inactive driver.
			driver.AddComponent<dene> ().door = Make ("door" + i, car).AddComponent<Animation> ();
		}

		GameObject control = Make ("controls", null, true, "control");
		control.AddComponent<ResetCar> ();
		GameObject[] layouts = { Make ("steer", control, false), Make ("arrows", control, false), Make ("tilt", control, false) };
		layouts[0].AddComponent<steer> ().wheelTexture = new Texture2D { name = "wheel" };
		layouts[1].AddComponent<ok_kontrol> ();
		layouts[2].AddComponent<tilt> ();
		GameObject pause = Make ("pause", null, false);

		var gm = Make ("GameManager").AddComponent<GameManager> ();
		gm.control = control;
		gm.levelFinish = Make ("levelFinish", gm.gameObject, false);
		var scale = gm.levelFinish.AddComponent<Scale> ();
		scale.img = Make ("star1", gm.levelFinish);
		scale.img2 = Make ("star2", gm.levelFinish);
		gm.level = Label ("level", gm.levelFinish);
		gm.parked = Label ("parked", gm.levelFinish);
		gm.time = Label ("time", gm.levelFinish);
		gm.gameOver = Make ("gameOver", gm.gameObject, false);
		gm.neden = Label ("neden", gm.gameOver);
		// The on-screen controls, and the panels' buttons on GameManager, share one set of layouts.
		foreach (GameObject holder in new[] { control, gm.gameObject })
		{
			var buttons = holder.AddComponent<button_ic> ();
			buttons.controls = layouts;
			buttons.pausePanel = pause;
		}

		// The two stars and the two effects start shrunk to nothing in x and y.
		foreach (GameObject small in new[] { scale.img, scale.img2, Make ("sc_effect1"), Make ("sc_effect2") })
			small.transform.localScale = new Vector3 (0, 0, 1);
		Make ("obstacle", null, true, "engel").AddComponent<Collider> ();
	}

	static void DriveScene ()
	{
		GameObject car = Make ("car");
		car.AddComponent<Rigidbody> ();
		car.AddComponent<CarController> ();
		var user = car.AddComponent<CarUserControlCustom> ();
		// The drive car starts with its engine on and a 25 degree steering limit.
		user.engineOn = true;
		user.maximumSteerAngle = 25;
		Make ("InputManager").AddComponent<InputManager> ();
		Make ("CGUI").AddComponent<CGUI> ();
	}
}
