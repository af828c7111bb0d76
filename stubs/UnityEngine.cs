// Stand-in for the Unity engine: only the members that the garage scripts and the console host
// call. It draws nothing; what the engine would do out of sight is written to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour
	{
	}

	public class GameObject
	{
		private static readonly List<GameObject> all = new List<GameObject>();

		private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

		public string name;

		public bool activeSelf { get; private set; }

		public GameObject(string name, bool active = true)
		{
			this.name = name;
			activeSelf = active;
			all.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		// Only an active object is found; where several share the name, the newest.
		public static GameObject Find(string name) => all.LastOrDefault(o => o.activeSelf && o.name == name);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			components.Add(component);
			return component;
		}

		// Calls the method, public or private, on each component that has it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour component in components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}
	}

	/// <summary>
	/// Saved data, kept in a plain text file in the working directory so that it lasts from one
	/// start to the next.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string path = "PlayerPrefs.txt";

		private static Dictionary<string, string> prefs;

		private static Dictionary<string, string> Prefs => prefs ??= File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();

		public static int GetInt(string key)
		{
			int.TryParse(GetString(key), out int value);
			return value;
		}

		public static string GetString(string key) => Prefs.TryGetValue(key, out string value) ? value : "";

		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		private static void Save() => File.WriteAllLines(path, Prefs.Select(pair => pair.Key + "=" + pair.Value));
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static event Action quitting;

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			quitting?.Invoke();
		}

		public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);
	}

	public static class QualitySettings
	{
		public static int vSyncCount;

		public static void SetQualityLevel(int index) => Console.WriteLine("QualitySettings.SetQualityLevel " + index);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}

namespace UnityEngine.UI
{
	public class Image
	{
		public float fillAmount;
	}

	public class Text
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => System.Console.WriteLine("SceneManager.LoadScene " + sceneName);
	}
}

namespace UnityEngine.EventSystems
{
}
