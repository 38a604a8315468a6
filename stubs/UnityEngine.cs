// Stand-in for the Unity engine, which is not on these machines: only the members that the game's
// scripts and the example call. Nothing is drawn or heard: a GameObject keeps its components,
// SendMessage calls a method on each of them, Application takes the scene names from the build list
// in ProjectSettings/EditorBuildSettings.asset, and PlayerPrefs are kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		// As in Unity, an object stands for true and a missing one for false.
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null);
		}
	}

	public class GameObject : Object {

		public string name;
		private readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the method on each script of the object that has it, private ones included.
		public void SendMessage(string methodName)
		{
			foreach(Component component in components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method != null)
				{
					method.Invoke(component, null);
				}
			}
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;

		public bool isActiveAndEnabled
		{
			get { return enabled && gameObject.activeSelf; }
		}
	}

	public class MonoBehaviour : Behaviour {
	}

	public class AudioSource : Behaviour {

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public static class Application {

		private static readonly string[] scenes = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "EditorBuildSettings.asset"))
			.Select(line => line.Trim())
			.Where(line => line.StartsWith("path:"))
			.Select(line => Path.GetFileNameWithoutExtension(line.Substring(5).Trim()))
			.ToArray();

		public static int loadedLevel { get; private set; }

		public static string loadedLevelName
		{
			get { return scenes[loadedLevel]; }
		}

		// Set when a scene is asked for; the engine's part clears it once it has laid that scene out.
		public static bool isLoadingLevel { get; set; }

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			isLoadingLevel = true;
		}
	}

	public static class PlayerPrefs {

		private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Time {

		public static float timeScale = 1;
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
	}

	public class Button : Behaviour {

		public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction();

	public class UnityEvent {

		private UnityAction calls;

		public void AddListener(UnityAction call)
		{
			calls += call;
		}

		public void Invoke()
		{
			if(calls != null)
			{
				calls();
			}
		}
	}
}
