// Stand-in for the game engine (Unity): scene objects, components and the messages the engine sends
// them. Plain: no physics, no rendering, no serializer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name;
		internal bool destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		/// <summary>Copies the tree with each component member-wise; references into the tree point at the copies.</summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject copy = original.Copy (null, map);
			copy.name = original.name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is Component c && !(c is Transform))
					for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							object v = f.GetValue (c);
							if (v is Array a)
							{
								a = (Array)a.Clone ();
								for (int i = 0; i < a.Length; i++)
									if (a.GetValue (i) is Object e && map.ContainsKey (e)) a.SetValue (map[e], i);
								f.SetValue (c, a);
							}
							else if (v is Object r && map.ContainsKey (r)) f.SetValue (c, map[r]);
						}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!Player.building) copy.Propagate (true);
			return copy;
		}

		public static void Destroy (Object obj)
		{
			if (obj) Player.doomed.Add (obj);
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (GameObject go in GameObject.all)
				if (go.activeInHierarchy && go.GetComponent<T> () is T found) return found;
			return null;
		}

		internal Object Clone () { return (Object)MemberwiseClone (); }
		internal virtual void Kill () { destroyed = true; }
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		bool m_active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			all.Add (this);
			transform = components.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ();
			transform.Attach (this);
		}

		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy { get { return m_active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (value == m_active) return;
			bool was = activeInHierarchy;
			m_active = value;
			if (was != activeInHierarchy && !Player.building) Propagate (value);
		}

		/// <summary>Awake and OnEnable (or OnDisable) down the part of the tree that is active.</summary>
		internal void Propagate (bool on)
		{
			foreach (Behaviour b in components.OfType<Behaviour> ().ToArray ())
				if (on) b.Activate (); else b.Deactivate ();
			foreach (Transform child in transform.children.ToArray ())
				if (child.gameObject.activeSelf) child.gameObject.Propagate (on);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.Attach (this);
			if (!Player.building && activeInHierarchy && c is Behaviour b) b.Activate ();
			return c;
		}

		public T GetComponent<T> () where T : class { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () where T : class { return components.OfType<T> ().ToArray (); }
		public bool CompareTag (string tag) { return this.tag == tag; }

		/// <summary>
		/// A name containing / is compared as a whole here, unlike Unity, which reads it as a path
		/// down the hierarchy.
		/// </summary>
		public static GameObject Find (string name) { return all.FirstOrDefault (g => g.activeInHierarchy && g.name == name); }
		/// <summary>
		/// Any tag, even one never defined, gives null when nothing matches, unlike Unity, which
		/// throws for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return all.FirstOrDefault (g => g.activeInHierarchy && g.tag == tag); }

		/// <summary>Calls the method, public or not, on each component that has it.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			// A message with no receiver is no error here, unlike Unity, whose SendMessage logs
			// one by default.
			foreach (Component c in components.ToArray ()) c.Send (methodName, value);
		}

		internal GameObject Copy (Transform parent, Dictionary<Object, Object> map)
		{
			// The copy goes into the scene active.
			var go = new GameObject (name) { tag = tag, m_active = m_active || parent == null };
			map[this] = go;
			map[transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = transform.localPosition;
			go.transform.localEulerAngles = transform.localEulerAngles;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components)
				if (!(c is Transform))
				{
					var k = (Component)c.Clone ();
					k.Attach (go);
					map[c] = k;
				}
			foreach (Transform child in transform.children) child.gameObject.Copy (go.transform, map);
			return go;
		}

		/// <summary>
		/// No OnDestroy is sent to the scripts of destroyed objects here, unlike Unity.
		/// </summary>
		internal override void Kill ()
		{
			if (activeInHierarchy) Propagate (false);
			transform.parent = null;
			Bury ();
		}

		void Bury ()
		{
			destroyed = true;
			all.Remove (this);
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in transform.children) child.gameObject.Bury ();
		}
	}

	public class Component : Object
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }

		/// <summary>Itself first, then its active children.</summary>
		public T GetComponentInChildren<T> () where T : class
		{
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children)
				if (found == null && child.gameObject.activeInHierarchy) found = child.GetComponentInChildren<T> ();
			return found;
		}

		internal virtual void Attach (GameObject go)
		{
			gameObject = go;
			go.components.Add (this);
		}

		internal void Send (string method, object arg = null)
		{
			Type type = GetType ();
			if (!methods.TryGetValue ((type, method), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof (Component); t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (x => x.Name == method);
				methods[(type, method)] = m;
			}
			if (m != null)
				m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { arg }, null);
		}

		internal override void Kill ()
		{
			if (this is Behaviour b) b.Deactivate ();
			gameObject.components.Remove (this);
			destroyed = true;
		}

		/// <summary>What the stand-in holds, for the host to print; null for scripts.</summary>
		public override string ToString () { return null; }
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;
		internal bool awoken, on, started;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (!Player.building && gameObject.activeInHierarchy)
					if (value) Activate (); else Deactivate ();
			}
		}

		internal override void Attach (GameObject go)
		{
			base.Attach (go);
			awoken = on = started = false;
		}

		internal void Activate ()
		{
			if (!awoken && gameObject.activeInHierarchy) { awoken = true; Send ("Awake"); }
			if (m_enabled && !on && gameObject.activeInHierarchy) { on = true; Send ("OnEnable"); }
		}

		internal void Deactivate ()
		{
			if (on) { on = false; Send ("OnDisable"); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) { Player.Run (this, routine); }
		public static void print (object message) { Console.WriteLine (message); }
	}

	public class Transform : Component
	{
		Transform m_parent;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition, localEulerAngles, localScale = new Vector3 (1, 1, 1);

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				m_parent?.children.Remove (this);
				m_parent = value;
				value?.children.Add (this);
			}
		}

		public Transform root { get { return m_parent == null ? this : m_parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		/// <summary>
		/// Only direct children are matched, by whole name, unlike Unity, which follows a path
		/// separated by /.
		/// </summary>
		public Transform Find (string name) { return children.FirstOrDefault (c => c.name == name); }

		public Vector3 position
		{
			// The world position here is the parents' offsets added up, ignoring their rotation
			// and scale, unlike Unity.
			get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = m_parent == null ? value : value - m_parent.position; }
		}

		public Quaternion rotation
		{
			// Rotations combine by adding Euler angles, unlike Unity, which multiplies
			// quaternions.
			get { return new Quaternion { eulerAngles = m_parent == null ? localEulerAngles : m_parent.rotation.eulerAngles + localEulerAngles }; }
			set { localEulerAngles = m_parent == null ? value.eulerAngles : value.eulerAngles - m_parent.rotation.eulerAngles; }
		}

		public Vector3 forward
		{
			get
			{
				Vector3 e = rotation.eulerAngles * Mathf.Deg2Rad;
				return new Vector3 ((float)(Math.Sin (e.y) * Math.Cos (e.x)), (float)-Math.Sin (e.x), (float)(Math.Cos (e.y) * Math.Cos (e.x)));
			}
		}
	}

	public class RectTransform : Transform { }
}
