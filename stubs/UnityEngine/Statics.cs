// Stand-in for the game engine (Unity): its static services. What a device or the player would
// supply (keys, touches, tilt, screen size) is set by the host; what would leave the program (URLs,
// quitting, GUI drawing) is kept for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		/// <summary>Keys pressed this frame; they count as held for the frame too.</summary>
		public static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static bool GetKey (KeyCode key) { return held.Contains (key) || down.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get { return Player.clock - Player.levelStart; } }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public static float Asin (float f) { return (float)Math.Asin (f); }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Clamp (int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
		public static float Abs (float f) { return Math.Abs (f); }
		public static bool Approximately (float a, float b) { return Math.Abs (b - a) < Math.Max (1e-6f * Math.Max (Math.Abs (a), Math.Abs (b)), 1e-44f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static int GetInt (string key, int defaultValue = 0) { return prefs.TryGetValue (key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static float GetFloat (string key, float defaultValue = 0) { return prefs.TryGetValue (key, out object v) && v is float f ? f : defaultValue; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public static class Application
	{
		public static readonly List<string> openedURLs = new List<string> ();
		public static bool quitCalled;
		public static void Quit () { quitCalled = true; }
		public static void OpenURL (string url) { openedURLs.Add (url); }
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public static class Cursor
	{
		public static CursorLockMode lockState;
		public static bool visible = true;
	}

	/// <summary>Draws nothing: each frame's calls are kept, with the rotation in force.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		public static readonly List<string> drawn = new List<string> ();

		public static bool Button (Rect position, string text)
		{
			drawn.Add ("button " + position + " " + text);
			// Never reports a click, unlike Unity, where it returns true when the button is
			// clicked.
			return false;
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			drawn.Add ("texture " + image?.name + " " + position + " turned " + Vector2.F (matrix.angle) + " about " + matrix.pivot);
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint)
		{
			// Angles add up but only the last pivot is kept, unlike Unity, which multiplies the
			// matrix by a rotation about each pivot in turn.
			GUI.matrix = new Matrix4x4 { angle = GUI.matrix.angle + angle, pivot = pivotPoint };
		}
	}

	/// <summary>Waits in scaled time.</summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class AsyncOperation
	{
		internal readonly int scene;
		internal AsyncOperation (int scene) { this.scene = scene; }
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}
