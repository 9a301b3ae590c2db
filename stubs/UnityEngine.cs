// Stand-in for the Unity engine, which is the host and is not rebuilt here: no renderer, no physics
// step, no sound. It keeps the live scene (GameObjects and their components), runs frames for a host
// program (Host) and holds only the members that the scripts, NotificationCenter, the Admob
// stand-in and the example call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destruido;

		// False when null or destroyed, as Unity's objects test.
		public static implicit operator bool (Object o) {
			return !ReferenceEquals(o, null) && !o.destruido;
		}

		/// <summary>Clones a GameObject with its components (their fields copied), places the clone,
		/// sends it Awake and makes it live.</summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clon = new GameObject(original.name + "(Clone)");
			clon.tag = original.tag;
			clon.layer = original.layer;
			clon.transform.position = position;
			foreach (Component c in original.componentes) {
				if (c is Transform) continue;
				Component copia = (Component)c.MemberwiseClone();
				copia.gameObject = clon;
				clon.Añadir(copia);
			}
			return clon;
		}

		public static void Destroy (GameObject obj) {
			obj.destruido = true;
			foreach (Component c in obj.componentes) {
				c.destruido = true;
				// A sound stops with the object that plays it.
				if (c is AudioSource) ((AudioSource)c).isPlaying = false;
			}
			GameObject.escena.Remove(obj);
		}

		public static T FindObjectOfType<T> () where T : Component {
			foreach (GameObject go in GameObject.escena) {
				T c = go.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}

		public static T[] FindObjectsOfType<T> () where T : Component {
			List<T> lista = new List<T>();
			foreach (GameObject go in GameObject.escena) {
				T c = go.GetComponent<T>();
				if (c != null) lista.Add(c);
			}
			return lista.ToArray();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> escena = new List<GameObject>();
		internal List<Component> componentes = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; }
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			componentes.Add(transform);
			escena.Add(this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			Añadir(c);
			return c;
		}

		internal void Añadir (Component c) {
			componentes.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) mb.Invocar("Awake", null);
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in componentes) {
				if (c is T) return (T)c;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		/// <summary>Calls the method of that name, private ones too, on each MonoBehaviour of this
		/// GameObject.</summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component c in gameObject.componentes.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null) mb.Invocar(methodName, value);
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool empezado;

		internal void Invocar (string metodo, object valor) {
			MethodInfo m = GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { valor });
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour {
	}

	public class Collision2D {
		public GameObject gameObject { get; private set; }

		public Collision2D (GameObject other) {
			gameObject = other;
		}
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { bool v; bools.TryGetValue(name, out v); return v; }
		public void SetFloat (string name, float value) { floats[name] = value; }
		public float GetFloat (string name) { float v; floats.TryGetValue(name, out v); return v; }
	}

	/// <summary>A clip has no samples here; it only names the sound.</summary>
	public class AudioClip : Object {
	}

	/// <summary>A sound plays through the frame in which Play was called, unless its object is
	/// destroyed first, and Play prints a line in its place.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1f;
		public float volume = 1f;
		public bool isPlaying { get; internal set; }
		internal bool unDisparo;

		public void Play () {
			isPlaying = true;
			Console.WriteLine("[sound] " + gameObject.name + " pitch " + pitch.ToString("0.00", CultureInfo.InvariantCulture));
		}

		/// <summary>Plays the clip on a new object of its own, which goes when the sound ends.</summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume = 1f) {
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource a = go.AddComponent<AudioSource>();
			a.clip = clip;
			a.volume = volume;
			a.unDisparo = true;
			a.Play();
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	public static class Physics2D {
		/// <summary>The first live, enabled Collider2D on a layer in the mask whose object lies within
		/// radius of the point, else null.</summary>
		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) {
			foreach (GameObject go in GameObject.escena) {
				Collider2D c = go.GetComponent<Collider2D>();
				if (c == null || !c.enabled || (layerMask & (1 << go.layer)) == 0) continue;
				float dx = go.transform.position.x - point.x, dy = go.transform.position.y - point.y;
				if (dx * dx + dy * dy <= radius * radius) return c;
			}
			return null;
		}
	}

	public static class Input {
		internal static HashSet<int> pulsados = new HashSet<int>();

		public static bool GetMouseButtonDown (int button) {
			return pulsados.Contains(button);
		}
	}

	public static class Random {
		static System.Random generador = new System.Random();

		public static int Range (int min, int max) {
			return generador.Next(min, max);
		}

		public static float Range (float min, float max) {
			return min + (max - min) * generador.Next(16777217) / 16777216f;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>The host's side, which Unity's player loop does: scenes, assets, taps and frames.</summary>
	public static class Host {
		/// <summary>Destroys every live object, as loading a new scene does.</summary>
		public static void NewScene () {
			foreach (GameObject go in GameObject.escena.ToArray()) Object.Destroy(go);
		}

		/// <summary>A GameObject that is an asset, not live in the scene: only its clones are.</summary>
		public static GameObject Prefab (string name) {
			GameObject go = new GameObject(name);
			GameObject.escena.Remove(go);
			return go;
		}

		/// <summary>Mouse button down during the next frame only.</summary>
		public static void Press (int button) {
			Input.pulsados.Add(button);
		}

		/// <summary>One frame: the physics step's events, then Start once for each live MonoBehaviour
		/// that has not started, then Update for each started one.</summary>
		public static void Frame (Action physics) {
			foreach (AudioSource a in Live<AudioSource>()) {
				a.isPlaying = false;
				if (a.unDisparo) Object.Destroy(a.gameObject);
			}
			if (physics != null) physics();
			foreach (MonoBehaviour mb in Live<MonoBehaviour>()) {
				if (mb.empezado || mb.destruido) continue;
				mb.empezado = true;
				mb.Invocar("Start", null);
			}
			foreach (MonoBehaviour mb in Live<MonoBehaviour>()) {
				if (mb.empezado && !mb.destruido) mb.Invocar("Update", null);
			}
			Input.pulsados.Clear();
		}

		static List<T> Live<T> () where T : Component {
			List<T> lista = new List<T>();
			foreach (GameObject go in GameObject.escena) {
				foreach (Component c in go.componentes) {
					if (c is T) lista.Add((T)c);
				}
			}
			return lista;
		}
	}
}
