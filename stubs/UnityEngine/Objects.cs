// Stand-in for the Unity engine's objects and components: only the members the game calls. A
// GameObject made with new is in the scene; the engine loop in Engine.cs calls its scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool (Object o) => o != null;

		/// <summary>
		/// Any Component passed here fails the GameObject cast and throws, while Unity's Destroy
		/// removes just that component.
		/// </summary>
		public static void Destroy (Object obj, float t = 0f) => Engine.Destroy ((GameObject)obj, Time.time + t);

		/// <summary>
		/// The rotation argument is ignored in this stub, while Unity gives the copy that rotation.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject (prefab.name + "(Clone)") { tag = prefab.tag };
			copy.transform.position = position;
			foreach (Component c in prefab.components) {
				Component part = (Component)c.MemberwiseClone ();
				part.gameObject = copy;
				copy.components.Add (part);
			}
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";

		public readonly Transform transform;

		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) : this (name, true)
		{
		}

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			if (inScene)
				Engine.Scene.Add (this);
		}

		public AudioSource audio => GetComponent<AudioSource> ();

		public GUITexture guiTexture => GetComponent<GUITexture> ();

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		/// <summary>
		/// Transform is not in the components list, so GetComponent&lt;Transform&gt;() gives null
		/// here, while Unity returns the transform.
		/// </summary>
		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		/// <summary>Calls the method of that name on each script of the object, as a plug-in's message does.</summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				Engine.Call (b, methodName, value);
		}

		public static GameObject Find (string name) => Engine.Scene.Find (o => o.name == name);

		public static GameObject FindGameObjectWithTag (string tag) => Engine.Scene.Find (o => o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public AudioSource audio => gameObject.audio;

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Transform parent;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public string name;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		internal bool started;

		readonly List<Routine> routines = new List<Routine> ();

		public static void print (object message) => Engine.Print (message.ToString ());

		public void StartCoroutine (IEnumerator routine) => Begin (null, routine);

		public void StartCoroutine (string methodName) => Begin (methodName, (IEnumerator)Engine.Call (this, methodName, null));

		public void StopCoroutine (string methodName) => routines.RemoveAll (r => r.name == methodName);

		/// <summary>Like Unity, runs the routine at once up to its first yield.</summary>
		void Begin (string name, IEnumerator body) => Step (new Routine { name = name, body = body });

		void Step (Routine r)
		{
			routines.Remove (r);
			if (!r.body.MoveNext ())
				return;
			r.until = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0f);
			r.frame = Time.frameCount;
			routines.Add (r);
		}

		internal void RunCoroutines ()
		{
			foreach (Routine r in routines.ToArray ())
				if (routines.Contains (r) && r.frame < Time.frameCount && Time.time >= r.until)
					Step (r);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public Color color;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool loop;

		public bool mute;

		public float pitch = 1f;

		public void Play () => Engine.Print ("sound " + clip.name + " pitch " + pitch.ToString ("0.##", System.Globalization.CultureInfo.InvariantCulture));
	}

	/// <summary>A box of the given size around the object's position; overlaps send OnTriggerEnter.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class HideInInspector : Attribute
	{
	}
}
