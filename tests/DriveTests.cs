/*
 * Checks scene 4's keyboard car and scene 3's garage by filling the static Input with held keys or
 * touches and stepping time with Player.Frame or Player.Wait; each test starts with Host.Load,
 * which clears input and runs one frame.
 */
using Assets.Source.GarageSystem;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class DriveTests
{
	[Fact]
	public void TheKeyboardCarSteersAtItsRatesAndDrivesOnWAndS ()
	{
		Host.Load (4);
		var user = Host.Get<CarUserControlCustom> ("car");
		var car = Host.Get<CarController> ("car");
		Input.held.Add (KeyCode.D);
		Player.Wait (0.3f);
		// Holding D for 0.3 s reaches 0.5, a press rate of about 1.67 per second.
		Assert.Equal (0.5f, user.steering, 2);
		Player.Wait (0.4f);
		Assert.Equal (1, user.steering);
		// Back toward the centre at the release rate, faster the further it is past it.
		Input.held.Remove (KeyCode.D);
		Player.Frame (0.02f);
		Assert.Equal (1 - 0.02f / 0.3f * 5, user.steering, 3);
		Player.Wait (0.2f);
		Assert.Equal (0, user.steering);

		Input.held.Add (KeyCode.W);
		Player.Frame (0.02f);
		// Both fields follow the vertical key axis: W gives 1 for each, W with S cancels to 0 and
		// S alone gives -1.
		Assert.Equal ((1f, 1f), (car.accel, car.footbrake));
		Input.held.Add (KeyCode.S);
		Player.Frame (0.02f);
		Assert.Equal (0, car.accel);
		Input.held.Remove (KeyCode.W);
		Player.Frame (0.02f);
		Assert.Equal ((-1f, -1f), (car.accel, car.footbrake));

		// With the engine off the car gets no steering or accel and full footbrake and handbrake,
		// even with S still held.
		user.engineOn = false;
		Player.Frame (0.02f);
		Assert.Equal ((0f, 0f, 1f, 1f), (car.steering, car.accel, car.footbrake, car.handbrake));
	}

	[Fact]
	public void ASlidingCarSteersFasterIntoTheSlide ()
	{
		Host.Load (4);
		Input.held.Add (KeyCode.D);
		Player.Wait (0.06f);
		float still = Host.Get<CarUserControlCustom> ("car").steering;
		// Reloading clears held keys, so D is pressed again.
		Host.Load (4);
		Host.Get<Rigidbody> ("car").velocity = new Vector3 (5, 0, 5);
		Input.held.Add (KeyCode.D);
		Player.Wait (0.06f);
		Assert.True (Host.Get<CarUserControlCustom> ("car").steering > 3 * still);
	}

	[Fact]
	public void F1TogglesTheHelpAndTheCursorLocksOnClickUntilEscape ()
	{
		Host.Load (4);
		Assert.Single (GUI.drawn);
		Input.down.Add (KeyCode.F1);
		Player.Frame (0.02f);
		Assert.Equal (10, GUI.drawn.Count);
		Input.held.Add (KeyCode.F1);
		Player.Wait (0.1f);
		Assert.Equal (10, GUI.drawn.Count);

		Input.held.Add (KeyCode.Mouse0);
		Player.Frame (0.02f);
		Assert.Equal (CursorLockMode.Locked, Cursor.lockState);
		Assert.False (Cursor.visible);
		Input.held.Add (KeyCode.Escape);
		Player.Frame (0.02f);
		Assert.Equal (CursorLockMode.None, Cursor.lockState);
		Assert.True (Cursor.visible);
	}

	[Fact]
	public void TheGarageObjectTurnsWithASwipe ()
	{
		Host.Load (3);
		Transform garage = Host.Get<GarageMaster> ("GarageMaster").transform;
		// A 40 px swipe toward larger x leaves the garage at -20 degrees, -0.5 per pixel of
		// travel.
		foreach (var (x, phase) in new[] { (100f, TouchPhase.Began), (140f, TouchPhase.Moved), (140f, TouchPhase.Moved) })
		{
			Input.touches = new[] { new Touch { position = new Vector2 (x, 300), phase = phase } };
			Player.Frame (0.02f);
		}
		Assert.Equal (-20, garage.localEulerAngles.y);
	}
}
