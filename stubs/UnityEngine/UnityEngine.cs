// A plain stand-in for the Unity engine, not the engine itself: only the members that the scripts,
// the example and the tests call. Every object joins one scene list, which the lookups search.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		static readonly List<Object> scene = new List<Object>();

		public Object () {
			scene.Add(this);
		}

		public static Object FindObjectOfType (System.Type type) {
			return scene.Find(type.IsInstanceOfType);
		}

		// Takes the object out of the scene, and a GameObject's components with it.
		public static void DestroyImmediate (Object obj) {
			scene.RemoveAll(o => o == obj || o is Component c && c.gameObject == obj);
		}

		internal static T Find<T> (System.Predicate<T> match) where T : Object {
			return (T)scene.Find(o => o is T t && match(t));
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";

		public GameObject (string name) {
		}

		public T GetComponent<T> () where T : Component {
			return Find<T>(c => c.gameObject == this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Camera : Behaviour {
		public static Camera main {
			get { return Find<Camera>(c => c.enabled && c.gameObject.tag == "MainCamera"); }
		}
	}

	public class GUILayer : Behaviour {
	}

	public class GUIText : Behaviour {
		public string text;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public Vector2 pixelOffset;
		public int fontSize;
		public FontStyle fontStyle;
	}

	public enum TextAnchor { UpperLeft }
	public enum TextAlignment { Left }
	public enum FontStyle { Normal }

	public struct Vector2 {
		public static readonly Vector2 zero = new Vector2();
	}

	public static class Time {
		static readonly System.DateTime start = System.Diagnostics.Process.GetCurrentProcess().StartTime;

		// Seconds since the program started, from the real clock.
		public static float realtimeSinceStartup {
			get { return (float)(System.DateTime.Now - start).TotalSeconds; }
		}
	}

	public static class Debug {
		public static void LogWarning (object message) {
			System.Console.WriteLine("Warning: " + message);
		}
	}
}
