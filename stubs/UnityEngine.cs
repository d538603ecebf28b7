// Stand-in for the Unity engine API (UnityEngine and UnityEngine.UI), not Unity itself: only the
// members that src/, the example and the tests call. The example does the engine's part (scenes,
// frames, input); these classes hold the state it shares with the game's scripts.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public enum KeyCode { None, Escape }

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude {
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}
	}

	public struct Quaternion {
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
	}

	public class GameObject {
		/// <summary>
		/// The loaded scene's objects, in the order the host built them; it empties it on a scene switch.
		/// </summary>
		public static readonly List<GameObject> scene = new List<GameObject>();

		public string name;
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		bool active = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
		}

		public bool activeSelf {
			get { return active; }
		}

		// Scenes here are flat, so no parent can hide an object.
		public bool activeInHierarchy {
			get { return active; }
		}

		public void SetActive(bool value) {
			active = value;
		}

		public Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : class {
			foreach (Component component in components) {
				if (component is T) {
					return component as T;
				}
			}
			return null;
		}

		/// <summary>
		/// Calls the named method, private ones too, on each of the object's components that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
				}
			}
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return scene.Find(o => o.active && o.tag == tag);
		}
	}

	public class Component {
		public GameObject gameObject;

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Collider : Component {
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collision {
		public GameObject gameObject;

		public Collision(GameObject other) {
			gameObject = other;
		}
	}

	public static class Input {
		/// <summary>
		/// The key the host holds down for the current frame.
		/// </summary>
		public static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key) {
			return key == keyDown;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// The host's frame length.
		/// </summary>
		public static float unscaledDeltaTime;

		public static float deltaTime {
			get { return unscaledDeltaTime * timeScale; }
		}
	}

	public static class AudioListener {
		public static bool pause;
		public static float volume = 1;
	}

	/// <summary>
	/// Kept in memory for the run; a key never set reads 0.
	/// </summary>
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();

		public static int GetInt(string key) {
			object value;
			return saved.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value) {
			saved[key] = value;
		}

		public static float GetFloat(string key) {
			object value;
			return saved.TryGetValue(key, out value) && value is float ? (float)value : 0;
		}

		public static void SetFloat(string key, float value) {
			saved[key] = value;
		}

		public static void DeleteAll() {
			saved.Clear();
		}
	}

	public static class Application {
		public static int loadedLevel;
		/// <summary>
		/// The scene the host loads after the current frame, or -1.
		/// </summary>
		public static int levelToLoad = -1;
		public static bool isPlaying = true;

		public static void LoadLevel(int index) {
			levelToLoad = index;
		}

		public static void Quit() {
			isPlaying = false;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("open " + url);
		}
	}
}

namespace UnityEngine.UI {

	/// <summary>
	/// The value stays between 0 and maxValue.
	/// </summary>
	public class Slider : Component {
		float max = 1;
		float current;

		public float maxValue {
			get { return max; }
			set {
				max = value;
				this.value = current;
			}
		}

		public float value {
			get { return current; }
			set { current = Math.Clamp(value, 0, max); }
		}
	}

	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public float fillAmount = 1;
	}
}
