using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the example's scenes as a fresh install would, and passes input in.</summary>
static class Host
{
	static Host () { Program.Register (); }

	public static void Fresh ()
	{
		PlayerPrefs.DeleteAll ();
		Input.held.Clear ();
		Input.down.Clear ();
		Input.touches = new Touch[0];
		Input.acceleration = default (Vector3);
		Time.timeScale = 1;
		AudioListener.pause = false;
		Level.isFinishedLevel = false;
	}

	/// <summary>The scene after its first frame.</summary>
	public static void Load (int scene)
	{
		Fresh ();
		Player.Load (scene);
		Player.Frame (0.02f);
	}

	/// <summary>Level n with the saved control layout, once the controls show.</summary>
	public static void PlayLevel (int n, int control = 0)
	{
		Fresh ();
		PlayerPrefs.SetInt ("control", control);
		LevelsButton.LevelIndex = n;
		Player.Load (2);
		Player.Wait (2.5f);
	}

	public static GameObject Find (string name) { return GameObject.Find (name); }
	public static T Get<T> (string name) where T : class { return GameObject.Find (name).GetComponent<T> (); }
	public static void Send (string name, string method) { GameObject.Find (name).SendMessage (method); }
	public static void Trigger (string name, string message, string other) { Find (name).SendMessage ("OnTrigger" + message, Find (other).GetComponent<Collider> ()); }
	public static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name; } }
}
