// Stand-in for the game engine (Unity), the host's side: not an engine member. It holds the build
// list of scenes, loads them and runs frames: Start, FixedUpdate, Update, coroutines, OnGUI,
// end-of-frame coroutines, destroys, then a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Player
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public bool atEnd;
			public float until;
		}

		/// <summary>The build list: the index is the build index; build makes the scene's objects.</summary>
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static int current, frame;
		internal static int? pending;
		internal static AsyncOperation loading;
		internal static bool building, endOfFrame;
		internal static float clock, levelStart;
		internal static readonly List<Object> doomed = new List<Object> ();
		static readonly List<Routine> routines = new List<Routine> ();

		/// <summary>Builds the scene now; Awake and OnEnable run after the build, in creation order.</summary>
		public static void Load (int index)
		{
			building = true;
			foreach (GameObject go in GameObject.all.ToArray ())
				if (go.transform.parent == null) go.Kill ();
			routines.Clear ();
			doomed.Clear ();
			pending = null;
			loading = null;
			current = index;
			levelStart = clock;
			scenes[index].build ();
			building = false;
			foreach (GameObject go in GameObject.all.ToArray ())
				foreach (Behaviour b in go.GetComponents<Behaviour> ()) b.Activate ();
		}

		public static void Frame (float dt)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			clock += Time.deltaTime;
			if (loading != null && pending == null && (loading.progress = Math.Min (0.9f, loading.progress + 0.3f)) >= 0.9f)
				pending = loading.scene;
			Behaviour[] all = GameObject.all.SelectMany (g => g.GetComponents<Behaviour> ()).ToArray ();
			foreach (Behaviour b in all)
				if (b.on && !b.started) { b.started = true; b.Send ("Start"); }
			if (Time.timeScale > 0) Each (all, "FixedUpdate");
			Each (all, "Update");
			Resume ();
			GUI.drawn.Clear ();
			GUI.matrix = Matrix4x4.identity;
			Each (all, "OnGUI");
			endOfFrame = true;
			Resume ();
			endOfFrame = false;
			foreach (Object o in doomed.ToArray ()) if (o) o.Kill ();
			doomed.Clear ();
			Input.down.Clear ();
			if (pending is int next)
			{
				if (loading != null) loading.isDone = true;
				Load (next);
			}
		}

		/// <summary>Frames of 0.02 s.</summary>
		public static void Wait (float seconds)
		{
			for (int i = (int)Math.Round (seconds / 0.02f); i > 0; i--) Frame (0.02f);
		}

		static void Each (Behaviour[] all, string message)
		{
			foreach (Behaviour b in all)
				if (b.on && b.started) b.Send (message);
		}

		internal static void Run (MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r)
		{
			if (!r.steps.MoveNext ()) { routines.Remove (r); return; }
			r.frame = frame;
			r.atEnd = endOfFrame;
			r.until = r.steps.Current is WaitForSeconds w ? clock + w.seconds : clock;
		}

		/// <summary>A routine resumes in the phase it waits for, never in the phase it yielded in.</summary>
		static void Resume ()
		{
			foreach (Routine r in routines.ToArray ())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove (r); continue; }
				if (r.steps.Current is WaitForEndOfFrame ? endOfFrame && !(r.atEnd && r.frame == frame)
					: !endOfFrame && r.frame < frame && clock >= r.until - 1e-4f)
					Step (r);
			}
		}
	}
}
