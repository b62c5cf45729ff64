/*
 * Drives the menu (scene 0) and level select (scene 1) by sending button messages to the Menu and
 * pages objects and to level buttons. It then checks texts, prefs, opened links, the quit flag,
 * the active scene and page positions; prefs set before Player.Load stand for a returning player.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SettingsCycleTheControlModeAndSaveTheSound ()
	{
		Host.Load (0);
		Host.Send ("Menu", "Settings");
		Text mode = Host.Get<Text> ("control");
		Assert.Equal ("Steering", mode.text);
		// Control steps through Steering, Arrow, Tilt and back, saving 0, 1 and 2; the -1 default
		// makes a missing save fail the check.
		foreach (var (shown, saved) in new[] { ("Arrow", 1), ("Tilt", 2), ("Steering", 0) })
		{
			Host.Send ("Menu", "Control");
			Assert.Equal (shown, mode.text);
			Assert.Equal (saved, PlayerPrefs.GetInt ("control", -1));
		}
		Host.Get<Slider> ("sound").value = 0.3f;
		Host.Send ("Menu", "Slider_Sound");
		Assert.Equal (0.3f, PlayerPrefs.GetFloat ("sound"));
		Host.Send ("Menu", "Settings_close");
		Assert.Null (Host.Find ("settings"));
	}

	[Fact]
	public void SavedSettingsShowOnStartAndAnUnknownModeShowsAsSteering ()
	{
		Host.Fresh ();
		PlayerPrefs.SetInt ("control", 2);
		PlayerPrefs.SetFloat ("sound", 0.25f);
		Player.Load (0);
		Player.Frame (0.02f);
		Host.Send ("Menu", "Settings");
		Assert.Equal ("Tilt", Host.Get<Text> ("control").text);
		Assert.Equal (0.25f, Host.Get<Slider> ("sound").value);

		// 7 is no mode, so the text falls back to Steering.
		PlayerPrefs.SetInt ("control", 7);
		Player.Load (0);
		Player.Frame (0.02f);
		Host.Send ("Menu", "Settings");
		Assert.Equal ("Steering", Host.Get<Text> ("control").text);
	}

	[Fact]
	public void LinksOpenTheirPagesAndEscapeQuits ()
	{
		Host.Load (0);
		Application.openedURLs.Clear ();
		Application.quitCalled = false;
		foreach (string link in new[] { "Face", "YouTube", "More", "Rate" }) Host.Send ("Menu", link);
		// Four distinct addresses mean each link opens its own page.
		Assert.Equal (4, Application.openedURLs.Distinct ().Count ());
		// A frame without Escape does not quit; one with Escape pressed does.
		Player.Frame (0.02f);
		Assert.False (Application.quitCalled);
		Input.down.Add (KeyCode.Escape);
		Player.Frame (0.02f);
		Assert.True (Application.quitCalled);
	}

	[Fact]
	public void PlayOpensLevelSelectAndALevelButtonLoadsThatLevel ()
	{
		Host.Load (0);
		Host.Send ("Menu", "Play");
		Player.Frame (0.02f);
		Assert.Equal ("Levels", Host.Scene);
		// The button is found by its number name; Bas starts loading that level, with a bar that
		// fills before Game opens.
		Host.Send ("7", "Bas");
		Assert.Equal (7, LevelsButton.LevelIndex);
		Image bar = Host.Get<Image> ("bar");
		Player.Frame (0.02f);
		Assert.True (bar.fillAmount > 0);
		Player.Wait (0.1f);
		Assert.Equal ("Game", Host.Scene);
		Assert.NotNull (Host.Find ("level7(Clone)"));
	}

	[Fact]
	public void PagesSlideIntoTheirSlots ()
	{
		Host.Load (1);
		Host.Send ("pages", "Sag");
		Player.Wait (0.5f);
		Assert.NotEqual (0, Host.Find ("l_2").transform.localPosition.x);
		Player.Wait (0.52f);
		// Sag slides the pages by one 1920 px width over about a second: they are not settled at
		// 0.5 s and are in place at 1.02 s.
		Assert.Equal (0, Host.Find ("l_2").transform.localPosition.x);
		Assert.Equal (-1920, Host.Find ("l_1").transform.localPosition.x);
		Host.Send ("pages", "Sol");
		Player.Wait (1.02f);
		Assert.Equal (0, Host.Find ("l_1").transform.localPosition.x);
		Assert.Equal (1920, Host.Find ("l_2").transform.localPosition.x);
	}

	[Fact]
	public void AFinishedLevelUnlocksTheNextAndShowsItsTime ()
	{
		Host.Fresh ();
		PlayerPrefs.SetInt ("l_1", 1);
		PlayerPrefs.SetInt ("t_1", 42);
		Player.Load (1);
		Player.Wait (0.04f);
		// l_1 = 1 unlocks level 2 (its lock child gone) but not level 3; t_1 shows as level 1's
		// time, and an unset t_2 shows as 0.
		Assert.Null (Host.Find ("2").transform.Find ("lock"));
		Assert.NotNull (Host.Find ("3").transform.Find ("lock"));
		Assert.Equal ("42", Host.Find ("1").transform.Find ("time").GetComponent<Text> ().text);
		Assert.Equal ("0", Host.Find ("2").transform.Find ("time").GetComponent<Text> ().text);
	}
}
