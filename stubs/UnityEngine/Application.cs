// Stand-in for the Unity engine's static services: Application, SceneManager, PlayerPrefs (in memory
// for the run), Time, Input (touches and keys set by the host), Debug (printed), GUILayout,
// AndroidJavaClass and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		internal static string lastUrl;
		internal static bool quit;
		internal static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static NetworkReachability internetReachability { get { return reachability; } }
		public static int loadedLevel { get { return Engine.scene; } }
		public static string loadedLevelName { get { return Engine.scene < 0 ? "" : Engine.build[Engine.scene]; } }

		public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }

		/// <summary>
		/// The address is only stored in lastUrl and printed, where Unity hands it to the system to
		/// open.
		/// </summary>
		public static void OpenURL(string url)
		{
			lastUrl = url;
			Debug.Log("OpenURL " + url);
		}

		/// <summary>
		/// Only sets quit and prints; the run goes on, where a Unity player would close.
		/// </summary>
		public static void Quit()
		{
			quit = true;
			Debug.Log("Application.Quit");
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Does nothing, since values never leave memory, where Unity writes them to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.touches[index]; }
		/// <summary>Where the last touch was, as Unity's mouse simulation keeps it.</summary>
		public static Vector3 mousePosition { get { return Engine.mouse; } }
		public static bool GetKeyUp(KeyCode key) { return Engine.keysUp.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class GUILayout
	{
		public static void Label(string text) { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		/// <summary>Nothing clicks an immediate-mode button here.</summary>
		public static bool Button(string text) { return false; }
	}

	public class AndroidJavaObject
	{
		/// <summary>
		/// Always gives default(T) (0, false or null) whatever the field name, where Unity reads
		/// the Java static field.
		/// </summary>
		public T GetStatic<T>(string fieldName) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public int buildIndex { get; internal set; }
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>Raised when a scene has loaded; the host builds its objects here.</summary>
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		internal static void Loaded(Scene scene) { sceneLoaded?.Invoke(scene, LoadSceneMode.Single); }
		internal static void Reset() { sceneLoaded = null; }

		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = Engine.scene, name = Application.loadedLevelName };
		}

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadScene(int sceneBuildIndex)
		{
			if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.build.Length)
				Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded: it is not in the build list");
			else
				Engine.pending = sceneBuildIndex;
		}

		public static void LoadScene(string sceneName)
		{
			int index = Array.IndexOf(Engine.build, sceneName);
			if (index < 0)
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not in the build list");
			else
				Engine.pending = index;
		}
	}
}
