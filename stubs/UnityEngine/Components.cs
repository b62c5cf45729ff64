// Stand-in for the game engine (Unity): the built-in components and assets the scripts use. Each
// one only holds what is set on it, and says so for the host to print.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public override string ToString () { return "velocity " + velocity; }
	}

	public class Animation : Component
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public override string ToString () { return isPlaying ? "animation playing" : "animation stopped"; }
	}

	public class Animator : Component
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float> ();
		public string state;

		/// <summary>Moves the parameter toward value, by deltaTime / dampTime of the way.</summary>
		public void SetFloat (string name, float value, float dampTime, float deltaTime)
		{
			float now = GetFloat (name);
			floats[name] = now + (value - now) * (dampTime > deltaTime ? deltaTime / dampTime : 1);
		}

		public float GetFloat (string name) { return floats.TryGetValue (name, out float v) ? v : 0; }
		public void Play (string stateName, int layer, float normalizedTime) { state = stateName; }
		public override string ToString () { return "animator " + state + string.Concat (floats.Select (p => " " + p.Key + "=" + Vector2.F (p.Value))); }
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collision (GameObject other) { gameObject = other; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color> ();
		public void SetColor (string name, Color color) { colors[name] = color; }
		public Color GetColor (string name) { return colors.TryGetValue (name, out Color c) ? c : default (Color); }
		public override string ToString ()
		{
			return name + string.Concat (colors.Select (p => " " + p.Key + "=" + (int)(p.Value.r * 255 + .5f) + "," + (int)(p.Value.g * 255 + .5f) + "," + (int)(p.Value.b * 255 + .5f) + "," + (int)(p.Value.a * 255 + .5f)));
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }
}
