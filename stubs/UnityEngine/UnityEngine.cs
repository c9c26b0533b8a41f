// A plain stand-in for the Unity engine, so that the game's scripts build and run without Unity:
// a scene of GameObjects, the messages Unity sends, and the few services the scripts call.
// It renders, simulates, plays and opens nothing; the host program moves objects and sends Start,
// Update and the physics messages itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, an object taken out of the scene compares equal to null.
		public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static T FindObjectOfType<T>() where T : Object =>
			GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

		public static void Destroy(Object obj)
		{
			if (obj is GameObject g && !g.destroyed)
			{
				if (g.activeInHierarchy) g.SendMessage("OnDisable");
				GameObject.scene.Remove(g);
				g.components.ForEach(c => c.destroyed = true);
				g.Children().ToList().ForEach(Destroy);
			}
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = new Transform { gameObject = this };
			components.Add(transform);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		internal IEnumerable<GameObject> Children() => scene.Where(g => ReferenceEquals(g.transform.parent, transform));

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			component.Send("Awake", null);
			if (activeInHierarchy) component.Send("OnEnable", null);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Notify(value ? "OnEnable" : "OnDisable");
		}

		void Notify(string message)
		{
			SendMessage(message);
			foreach (var child in Children().Where(c => c.active)) child.Notify(message);
		}

		// Calls the method on each script of the object, private ones included.
		public void SendMessage(string methodName, object value = null) => components.ToList().ForEach(c => c.Send(methodName, value));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public bool enabled = true;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal void Send(string methodName, object value)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;

		// Finds a child by name, active or not.
		public Transform Find(string name) => gameObject.Children().FirstOrDefault(g => g.name == name)?.transform;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public static class Mathf
	{
		public static float Round(float f) => (float)Math.Round(f);
	}

	public static class PlayerPrefs
	{
		// Nothing saves preferences here, so every key is missing and reads as "".
		public static string GetString(string key) => "";
	}

	public static class Application
	{
		// The scenes in build order, as the host's build settings name them.
		public static string[] levelsInBuild = new string[0];
		public static string loadedLevelName = "";
		public static int loadedLevel;
		// Recorded only: nothing quits and no browser opens.
		public static bool quitRequested;
		public static string openedURL;

		public static void LoadLevel(string name) => Load(name, Array.IndexOf(levelsInBuild, name));
		public static void LoadLevel(int index) => Load(levelsInBuild[index], index);

		// Ends the open scene: every object not kept by DontDestroyOnLoad leaves it.
		static void Load(string name, int index)
		{
			foreach (var g in GameObject.scene.ToList()) if (g.transform.parent == null && !g.kept) Object.Destroy(g);
			loadedLevelName = name;
			loadedLevel = index;
		}

		public static void Quit() => quitRequested = true;
		public static void OpenURL(string url) => openedURL = url;
	}

	public class Animator : Component
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
	}

	public class Camera : Component { }
	public class Collider : Component { }
	public class BoxCollider : Collider { }
	public class SkinnedMeshRenderer : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class AudioClip : Object { }
	public class Font : Object { }
	public class Sprite : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		float fill;

		// Kept between 0 and 1, as Unity keeps it.
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
	}

	public class Text : Component
	{
		public string text;
	}
}

namespace UnityEngine.AI
{
	// Keeps its target only; the host moves the transform.
	public class NavMeshAgent : Component
	{
		public Vector3 destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		public float remainingDistance => Vector3.Distance(transform.position, destination);
	}
}

namespace UnityEngine.SceneManagement
{
	// Present for the scripts' using directive.
	public static class SceneManager { }
}
