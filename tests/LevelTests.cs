/*
 * Plays the parking levels after Host.PlayLevel and drives them with control messages, touches,
 * tilt and hand-sent trigger or collision messages, then checks car speed, the wheel angle, which
 * objects exist, saved prefs and panel texts. Speed reads a car's Rigidbody speed, Drives whether
 * its VehicleStandardInput is enabled, and InSpot makes a car stay in both triggers of spot 0. The
 * wheel and pedal state live in static fields, so each test starts from Host.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	static float Speed (string car) { return Host.Get<Rigidbody> (car).velocity.magnitude; }
	static bool Drives (string car) { return Host.Get<VehicleStandardInput> (car).enabled; }

	/// <summary>The car overlaps both triggers of spot 0.</summary>
	static void InSpot (string car)
	{
		Host.Trigger ("front0", "Stay", car);
		Host.Trigger ("rear0", "Stay", car);
	}

	[Fact]
	public void TheChosenLevelComesWithItsCityColoursAndTraffic ()
	{
		Host.PlayLevel (3);
		Assert.NotNull (Host.Find ("level3(Clone)"));
		Assert.NotNull (Host.Find ("city1(Clone)"));
		// Level 3 sets the shared materials' diffuse colours: pure red for material 1 and a green
		// of 70/255 for material 6.
		Assert.Equal (new Color (1, 0, 0, 1), Program.materials[1].GetColor ("_DiffuseColor"));
		Assert.Equal (70 / 255f, Program.materials[6].GetColor ("_DiffuseColor").g, 4);
		Assert.NotNull (Host.Find ("traffic"));
		Assert.NotNull (Host.Find ("steer"));
	}

	[Fact]
	public void AButtonWhoseNameIsNotANumberBuildsNoLevel ()
	{
		Host.Load (1);
		// The name pages is not a level number, so Game still loads with its traffic but builds no
		// Level.
		Host.Send ("pages", "Bas");
		Player.Wait (0.2f);
		Assert.Equal ("Game", Host.Scene);
		Assert.Null (Object.FindObjectOfType<Level> ());
		Assert.NotNull (Host.Find ("traffic"));
	}

	[Fact]
	public void PedalsDriveAndStopTheSelectedCarOnly ()
	{
		Host.PlayLevel (2);
		Host.Send ("controls", "Gaz");
		Player.Wait (1);
		float fast = Speed ("car0");
		Assert.True (fast > 1);
		Assert.Equal (0, Speed ("car1"));
		// Each pedal message has a _Cek release, and the stop child shows only between Fren and
		// Fren_Cek.
		Host.Send ("controls", "Gaz_Cek");
		Host.Send ("controls", "Fren");
		Assert.True (Host.Find ("car0").transform.Find ("stop").gameObject.activeSelf);
		Player.Wait (0.2f);
		// In the VehicleController shown, braking takes 10 × brakeInput per second off the speed,
		// so 0.2 s at full brake removes 2.
		Assert.True (Speed ("car0") < fast - 1);
		Host.Send ("controls", "Fren_Cek");
		Assert.False (Host.Find ("car0").transform.Find ("stop").gameObject.activeSelf);
	}

	[Fact]
	public void ArrowsTurnTheWheelAtTheirRateUpToFullLockAndBack ()
	{
		Host.PlayLevel (1, 1);
		Host.Send ("controls", "Sol");
		Player.Wait (0.2f);
		// 180 degrees in 0.2 s is a rate of 900 degrees per second.
		Assert.Equal (180, steer.wheelAngle, 1);
		Player.Wait (0.6f);
		Assert.Equal (500, steer.wheelAngle);
		// Another 0.6 s would reach 720, but the wheel holds at 500, which the car receives as
		// full lock with the sign flipped, -35.
		Assert.Equal (-35, Host.Get<VehicleController> ("car0").steerAngle);
		Host.Send ("controls", "Sol_Cek");
		Player.Wait (0.6f);
		Assert.Equal (0, steer.wheelAngle);
		Host.Send ("controls", "Sag");
		Player.Wait (0.8f);
		Assert.Equal (-500, steer.wheelAngle);
	}

	[Fact]
	public void TheWheelTurnsByTouchAndSpringsBack ()
	{
		Host.PlayLevel (1);
		// The wheel's centre is at (254.4, 245) in touch space on a 1920 by 1080 screen.
		Input.touches = new[] { new Touch { position = new Vector2 (1000, 245), phase = TouchPhase.Began } };
		Player.Frame (0.02f);
		Input.touches = new[] { new Touch { position = new Vector2 (254.4f, 445), phase = TouchPhase.Began } };
		Player.Frame (0.02f);
		Input.touches = new[] { new Touch { position = new Vector2 (454.4f, 245), phase = TouchPhase.Moved } };
		// Grabbed 200 px above the centre and dragged to 200 px right of it, the wheel makes a
		// quarter turn clockwise, read as -90.
		Player.Frame (0.02f);
		Assert.Equal (-90, steer.wheelAngle, 1);
		// A drag to about 7.5 px from the centre leaves the angle where it was.
		Input.touches = new[] { new Touch { position = new Vector2 (260, 250), phase = TouchPhase.Moved } };
		Player.Frame (0.02f);
		Assert.Equal (-90, steer.wheelAngle, 1);
		Input.touches = new[] { new Touch { position = new Vector2 (260, 250), phase = TouchPhase.Ended } };
		Player.Wait (0.1f);
		// Released, the wheel springs back 40 degrees in 0.1 s, 400 per second.
		Assert.Equal (-50, steer.wheelAngle, 1);
	}

	[Fact]
	public void TiltSteersAndTheDriverAndWheelModelFollow ()
	{
		Host.PlayLevel (1, 2);
		Input.acceleration = new Vector3 (-1, 0, 0);
		Player.Wait (1);
		Assert.Equal (500, steer.wheelAngle);
		Assert.Equal (-1, Host.Get<Animator> ("driver0").GetFloat ("Steering"), 2);
		Assert.Equal (210, Host.Find ("wheel0").transform.localEulerAngles.z, 2);
	}

	[Fact]
	public void TheDriverGetsInOneSecondAfterTheLevelStarts ()
	{
		// PlayLevel already waits 2.5 s, so the scene is loaded by hand to look just before and
		// just after the 1 s mark.
		Host.Fresh ();
		LevelsButton.LevelIndex = 1;
		Player.Load (2);
		Player.Wait (0.9f);
		Assert.Null (Host.Get<Animator> ("driver0").state);
		Assert.False (Host.Get<Animation> ("door0").isPlaying);
		Player.Wait (0.2f);
		Assert.Equal ("GetInVehicle", Host.Get<Animator> ("driver0").state);
		Assert.True (Host.Get<Animation> ("door0").isPlaying);
	}

	[Fact]
	public void HidingTheControlsClearsEveryInput ()
	{
		Host.PlayLevel (1, 1);
		Host.Send ("controls", "Gaz");
		Host.Send ("controls", "Sag");
		Player.Wait (0.2f);
		// Deactivating the controls resets the static pedal, wheel and arrow state at once, before
		// any frame runs.
		Host.Find ("controls").SetActive (false);
		Assert.Equal (0, VehicleStandardInput.gaz);
		Assert.Equal (0, steer.wheelAngle);
		Assert.False (ok_kontrol.sag_deger);
	}

	[Fact]
	public void AStoppedCarInsideBothTriggersParksAndTheNextCarTakesOver ()
	{
		Host.PlayLevel (1);
		Host.Send ("controls", "Gaz");
		Player.Wait (0.5f);
		// The car is still moving, so overlapping both triggers leaves spot0 in place.
		InSpot ("car0");
		Player.Wait (0.1f);
		Assert.NotNull (Host.Find ("spot0"));
		Host.Send ("controls", "Gaz_Cek");
		Host.Send ("controls", "Fren");
		Player.Wait (0.5f);
		// Once stopped inside, the spot and the controls go, though car0 keeps its input until the
		// hand-over.
		Assert.Null (Host.Find ("spot0"));
		Assert.Null (Host.Find ("controls"));
		Assert.True (Drives ("car0"));
		// Within 1.6 s more, input moves from car0 to car1 and the controls come back.
		Player.Wait (1.6f);
		Assert.False (Drives ("car0"));
		Assert.True (Drives ("car1"));
		Assert.NotNull (Host.Find ("controls"));
	}

	[Fact]
	public void ACarInTheFrontTriggerOnlyDoesNotPark ()
	{
		Host.PlayLevel (1);
		Host.Trigger ("rear0", "Stay", "car0");
		Host.Trigger ("front0", "Stay", "car0");
		// Leaving the rear trigger leaves only the front one, which does not park the car.
		Host.Trigger ("rear0", "Exit", "car0");
		Player.Wait (0.1f);
		Assert.NotNull (Host.Find ("spot0"));
		Host.Trigger ("rear0", "Stay", "car0");
		Player.Wait (0.04f);
		Assert.Null (Host.Find ("spot0"));
	}

	[Fact]
	public void AFinishedLevelShowsItsResultsAndSavesThem ()
	{
		Host.PlayLevel (3);
		Player.Wait (1);
		InSpot ("car0");
		Player.Wait (0.1f);
		Assert.Equal ("3", Host.Get<Text> ("level").text);
		Assert.Equal ("1", Host.Get<Text> ("parked").text);
		Assert.Equal ("3", Host.Get<Text> ("time").text);
		// l_3 gets the parked count shown, 1, and t_3 the shown time, 3.
		Assert.Equal (1, PlayerPrefs.GetInt ("l_3"));
		Assert.Equal (3, PlayerPrefs.GetInt ("t_3"));
		Assert.Null (Host.Find ("controls"));
		// After the finish, a crash no longer brings the game-over panel.
		Host.Find ("car0").SendMessage ("OnCollisionEnter", new Collision (Host.Find ("obstacle")));
		Player.Wait (0.04f);
		Assert.Null (Host.Find ("gameOver"));
	}

	[Fact]
	public void NothingIsSavedOrHandedOverAfterAGameOver ()
	{
		Host.PlayLevel (1);
		InSpot ("car0");
		Player.Wait (0.04f);
		// Failing before the 1.6 s hand-over cancels it, so car1 never takes over.
		Host.Trigger ("fail", "Enter", "car0");
		Player.Wait (1.6f);
		Assert.False (Drives ("car1"));
		Assert.Null (Host.Find ("controls"));

		Host.PlayLevel (3);
		Host.Trigger ("fail", "Enter", "car0");
		Player.Wait (0.04f);
		InSpot ("car0");
		Player.Wait (0.1f);
		Assert.Null (Host.Find ("levelFinish"));
		Assert.Equal (0, PlayerPrefs.GetInt ("l_3"));
	}

	[Theory]
	[InlineData ("obstacle", true)]
	[InlineData ("traffic", true)]
	[InlineData ("car1", true)]
	[InlineData ("pos0", false)]
	public void CrashingIntoObstaclesTrafficOrCarsEndsTheGame (string other, bool over)
	{
		Host.PlayLevel (1);
		// The collision goes straight to car0; pos0 is the case that must not end the game.
		Host.Find ("car0").SendMessage ("OnCollisionEnter", new Collision (Host.Find (other)));
		Player.Wait (0.04f);
		Assert.Equal (over, Host.Find ("gameOver") != null);
		if (over) Assert.Equal ("Crashed", Host.Get<Text> ("neden").text);
	}

	[Fact]
	public void TheFailTriggerAndTheTimeLimitEndTheGameWithTheirReasons ()
	{
		Host.PlayLevel (1);
		Host.Trigger ("fail", "Enter", "traffic");
		Player.Wait (0.04f);
		Assert.Null (Host.Find ("gameOver"));
		Host.Trigger ("fail", "Enter", "car0");
		Player.Wait (0.04f);
		Assert.Equal ("Mission Failed", Host.Get<Text> ("neden").text);
		Assert.Null (Host.Find ("controls"));

		Host.PlayLevel (1);
		// With PlayLevel's 2.5 s, 297 one-second frames make 299.5 s with no game over; the next
		// frame, at 300.5 s, gives Time Is Up.
		for (int i = 0; i < 297; i++) Player.Frame (1);
		Assert.Null (Host.Find ("gameOver"));
		Player.Frame (1);
		Assert.Equal ("Time Is Up", Host.Get<Text> ("neden").text);

		// A panel without a reason text still ends the game.
		Host.PlayLevel (1);
		Host.Get<GameManager> ("GameManager").neden = null;
		Host.Trigger ("fail", "Enter", "car0");
		Player.Wait (0.04f);
		Assert.NotNull (Host.Find ("gameOver"));
	}

	[Fact]
	public void PauseStopsTimeAndSoundUntilContinue ()
	{
		Host.PlayLevel (1);
		Host.Send ("controls", "Gaz");
		Host.Send ("controls", "Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
		Player.Wait (1);
		Assert.Equal (0, Speed ("car0"));
		Host.Send ("GameManager", "Continue");
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.Null (Host.Find ("pause"));
	}

	[Theory]
	[InlineData ("Restart_pause", 5, "Game")]
	[InlineData ("Next_Level", 6, "Game")]
	[InlineData ("Ana_Menu_pause", 5, "Menu")]
	[InlineData ("LevelSelect_pause", 5, "Levels")]
	public void PanelButtonsLeaveForTheirSceneUnpaused (string button, int level, string scene)
	{
		Host.PlayLevel (5);
		// Buttons ending in _pause are pressed from the pause panel, so the game is paused first,
		// and each must leave time scale back at 1.
		if (button.EndsWith ("_pause")) Host.Send ("controls", "Pause");
		Host.Send ("GameManager", button);
		Player.Frame (0.02f);
		Assert.Equal (scene, Host.Scene);
		Assert.Equal (level, LevelsButton.LevelIndex);
		Assert.Equal (1, Time.timeScale);
		if (scene == "Game") Assert.NotNull (Host.Find ("level" + level + "(Clone)"));
	}

	[Fact]
	public void TheLastLevelsNextLevelGoesToTheMenu ()
	{
		Host.PlayLevel (40);
		// From level 40, Next_Level leads to the menu and not to a level 41.
		Host.Send ("GameManager", "Next_Level");
		Player.Frame (0.02f);
		Assert.Equal ("Menu", Host.Scene);
	}

	[Fact]
	public void TheBarrierOpensForThePlayerOnly ()
	{
		Host.PlayLevel (1);
		Host.Trigger ("barrier", "Enter", "traffic");
		Player.Wait (1);
		Assert.Equal (90, Host.Find ("bariyer1").transform.localEulerAngles.y);
		Host.Trigger ("barrier", "Enter", "car0");
		// Once the player's car enters, bariyer1 is between 2 and 89 degrees at 3.5 s, and both
		// arms sit at 1 degree by 7.02 s.
		Player.Wait (3.5f);
		Assert.InRange (Host.Find ("bariyer1").transform.localEulerAngles.y, 2, 89);
		Player.Wait (3.52f);
		Assert.Equal (1, Host.Find ("bariyer1").transform.localEulerAngles.y, 3);
		Assert.Equal (1, Host.Find ("bariyer2").transform.localEulerAngles.y, 3);
	}

	[Fact]
	public void TheParkingEffectGrowsThenShrinksBack ()
	{
		Host.PlayLevel (1);
		InSpot ("car0");
		// Both effects reach scale 1 by 0.64 s, and sc_effect1 is back to 0 by 1.38 s.
		Player.Wait (0.64f);
		Assert.Equal (1, Host.Find ("sc_effect1").transform.localScale.x, 3);
		Assert.Equal (1, Host.Find ("sc_effect2").transform.localScale.x, 3);
		Player.Wait (0.74f);
		Assert.Equal (0, Host.Find ("sc_effect1").transform.localScale.x, 3);
	}
}
