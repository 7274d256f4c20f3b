// Host side of the engine stand-in, for example/ and tests/ only: what Unity's player does around the
// scripts. It names the build list, loads and builds scenes, runs frames, feeds touches and keys,
// sets serialized fields, serves files on loopback for WWW, and resets everything between tests.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using ChartboostSDK;
using OnePF;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

namespace EngineHost
{
	public static class Host
	{
		public const float FrameTime = 1 / 30f;

		/// <summary>Exceptions that scripts threw; the engine printed them and went on.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>Every ad request and show, as "Network action placement".</summary>
		public static readonly List<string> Ads = new List<string>();

		public static void Reset()
		{
			Engine.Reset();
			SceneManager.Reset();
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			UnityEngine.Random.source = new System.Random(1);
			Application.lastUrl = null;
			Application.quit = false;
			Application.reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Environment.SetEnvironmentVariable("WWW_BASE_URL", null);
			Exceptions.Clear();
			Ads.Clear();
			iTweenPath.paths.Clear();
			Chartboost.cached.Clear();
			AppLovin.preloaded = false;
			Advertisement.ready = false;
			Vungle.Reset();
			OpenIAB.Reset();
		}

		/// <summary>The build list: a scene's index here is its build index.</summary>
		public static void Scenes(params string[] names) { Engine.build = names; }

		/// <summary>Loads a scene now, as the player does with the first one.</summary>
		public static void Start(int buildIndex) { Engine.Load(buildIndex); }

		/// <summary>Builds objects into the current scene; they wake once all are built.</summary>
		public static void Build(Action make) { Engine.Build(make); }

		public static void Frame() { Engine.Frame(FrameTime); }

		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-3); frames > 0; frames--) Frame();
		}

		/// <summary>A touch at a world point for the next frame.</summary>
		public static void Touch(Vector2 world, TouchPhase phase)
		{
			Camera cam = Camera.main;
			Vector2 screen = cam == null ? world : new Vector2(world.x - cam.transform.position.x, world.y - cam.transform.position.y);
			Engine.touches.Clear();
			Engine.touches.Add(new UnityEngine.Touch { position = screen, phase = phase });
			Engine.mouse = screen;
		}

		public static void Tap(Vector2 world)
		{
			Touch(world, TouchPhase.Began);
			Frame();
			Touch(world, TouchPhase.Ended);
			Frame();
		}

		/// <summary>Touches at from, moves in steps to to, and lifts there.</summary>
		public static void Drag(Vector2 from, Vector2 to, int steps = 10)
		{
			Touch(from, TouchPhase.Began);
			Frame();
			for (int i = 1; i <= steps; i++)
			{
				Touch(from + new Vector2((to.x - from.x) * i / steps, (to.y - from.y) * i / steps), TouchPhase.Moved);
				Frame();
			}
			Touch(to, TouchPhase.Ended);
			Frame();
		}

		/// <summary>A key released in the next frame.</summary>
		public static void KeyUp(KeyCode key) { Engine.keysUp.Add(key); }

		/// <summary>Sets a serialized field, private ones too, as a scene file does.</summary>
		public static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
		}

		/// <summary>A new object at a world point, under parent, active or not.</summary>
		public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
		{
			GameObject g = new GameObject(name);
			if (parent != null) g.transform.SetParent(parent.transform);
			g.transform.position = new Vector3(x, y, 0);
			g.SetActive(active);
			return g;
		}

		/// <summary>A blank placeholder sprite, for the art that is not here.</summary>
		public static Sprite Blank(string name)
		{
			return Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
		}

		public static string OpenedUrl { get { return Application.lastUrl; } }
		public static bool Quitted { get { return Application.quit; } }
		public static NetworkReachability Internet { set { Application.reachability = value; } }

		/// <summary>Records and prints an ad network's request or show.</summary>
		internal static void Ad(string line)
		{
			Ads.Add(line);
			Debug.Log(line);
		}

		/// <summary>Runs an outside service's callback at the start of the next frame.</summary>
		internal static void Later(Action action) { Engine.later.Add(action); }

		/// <summary>Serves GET requests on a loopback port and points WWW there (WWW_BASE_URL). The
		/// handler gets the path and gives the body, or null for 404.</summary>
		public static string Serve(Func<string, byte[]> handler)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string root = "http://127.0.0.1:" + port + "/";
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(root);
			listener.Start();
			Task.Run(() =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext context = listener.GetContext();
					byte[] body = handler(context.Request.Url.AbsolutePath);
					context.Response.StatusCode = body == null ? 404 : 200;
					if (body != null) context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
			});
			Environment.SetEnvironmentVariable("WWW_BASE_URL", root);
			return root;
		}
	}
}
