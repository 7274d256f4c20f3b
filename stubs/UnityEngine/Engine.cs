// Stand-in for the Unity engine's player loop: lifecycle messages, SendMessage, coroutines, Invoke,
// end-of-frame Destroy, 2D/3D overlap events, touches and scene loads. The host (EngineHost.Host)
// drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
			public int frame;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public Coroutine handle = new Coroutine();
			public object wait;
			public float until;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Action> later = new List<Action>();
		internal static List<GameObject> building;
		internal static List<Touch> touches = new List<Touch>();
		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static Vector3 mouse;
		internal static string[] build = new string[0];
		internal static int scene = -1;
		internal static int? pending;
		internal static int frame;
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Component, Component)> overlaps = new HashSet<(Component, Component)>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		internal static void Reset()
		{
			objects.Clear(); invokes.Clear(); doomed.Clear(); later.Clear(); routines.Clear(); overlaps.Clear();
			touches.Clear(); keysUp.Clear();
			building = null; build = new string[0]; scene = -1; pending = null; frame = 0; mouse = Vector3.zero;
		}

		/// <summary>A method found by name at any access level, this type first, then its bases.</summary>
		internal static MethodInfo Method(Type type, string name, bool withValue)
		{
			var key = (type, name, withValue);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				MethodInfo[] named = t.GetMethods(flags).Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				found = named.FirstOrDefault(m => m.GetParameters().Length == (withValue ? 1 : 0)) ?? named.FirstOrDefault();
			}
			return methods[key] = found;
		}

		/// <summary>Calls a message; one that returns IEnumerator runs as a coroutine. An exception is
		/// printed and the frame goes on, as in Unity.</summary>
		internal static bool Call(MonoBehaviour b, string name, bool withValue = false, object value = null)
		{
			MethodInfo m = Method(b.GetType(), name, withValue);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1 && !withValue)
			{
				Debug.LogError("Failed to call function " + name + " of class " + b.GetType().Name + ": it requires 1 parameter");
				return true;
			}
			try
			{
				object result = m.Invoke(b, ps.Length == 1 ? new[] { value } : null);
				if (result is IEnumerator e) b.StartCoroutine(e);
			}
			catch (TargetInvocationException e)
			{
				Failed(e.InnerException);
			}
			return true;
		}

		internal static void Failed(Exception e)
		{
			EngineHost.Host.Exceptions.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n').FirstOrDefault());
		}

		/// <summary>Messages are not sent to inactive objects.</summary>
		internal static void Send(GameObject g, string name, bool withValue, object value)
		{
			if (!g.activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				if (!b.destroyed) received |= Call(b, name, withValue, value);
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static void SendAll(GameObject g, string name, object value)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				if (!b.destroyed && g.activeInHierarchy) Call(b, name, true, value);
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		/// <summary>The object became active in the hierarchy: Awake (first time) and OnEnable. While a
		/// scene is built, objects that have not woken wait for the end of the build.</summary>
		internal static void Activate(GameObject g, bool down)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				if (!b.destroyed && g.activeInHierarchy && (building == null || b.awoken)) Wake(b);
			if (down)
				foreach (Transform c in g.transform.children.ToArray())
					if (c.gameObject.activeSelf && !c.destroyed) Activate(c.gameObject, true);
		}

		/// <summary>The object stopped being active: OnDisable, and its behaviours' coroutines stop.</summary>
		internal static void Deactivate(GameObject g)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
			{
				if (b.awoken && b.enabled && !b.destroyed) Call(b, "OnDisable");
				routines.RemoveAll(r => r.owner == b);
			}
			foreach (Transform c in g.transform.children.ToArray())
				if (c.gameObject.activeSelf) Deactivate(c.gameObject);
		}

		internal static void Toggled(MonoBehaviour b)
		{
			if (!b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) return;
			Call(b, b.enabled ? "OnEnable" : "OnDisable");
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r)
		{
			while (true)
			{
				bool more;
				try { more = r.body.MoveNext(); }
				catch (Exception e) { Failed(e); more = false; }
				if (!more)
				{
					r.handle.done = true;
					routines.Remove(r);
					return;
				}
				object current = r.body.Current;
				if (current is IEnumerator nested) current = StartRoutine(r.owner, nested);
				if (current is Coroutine c && c.done) continue;
				r.wait = current;
				r.frame = frame;
				if (current is WaitForSeconds w) r.until = Time.time + w.seconds;
				return;
			}
		}

		static bool Due(Routine r)
		{
			if (r.frame == frame) return false;
			switch (r.wait)
			{
				case WaitForSeconds _: return Time.time + 1e-4f >= r.until;
				case Coroutine c: return c.done;
				case WWW www: www.Wait(); return true;
				default: return true;
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray());
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static List<T> Active<T>()
		{
			return objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components)
				.Where(c => !c.destroyed && (!(c is Behaviour b) || b.enabled)).OfType<T>().ToList();
		}

		/// <summary>One frame, in Unity's order.</summary>
		internal static void Frame(float dt)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Action[] now = later.ToArray();
			later.Clear();
			foreach (Action a in now) a();

			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.awoken && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}

			// Only touch 0 in its Began phase counts. Every active object whose Collider2D or
			// BoxCollider holds the point gets OnMouseDown, not only the nearest hit as in Unity.
			if (touches.Count > 0 && touches[0].phase == TouchPhase.Began && Camera.main != null)
			{
				Vector3 p = Camera.main.ScreenToWorldPoint(touches[0].position);
				foreach (GameObject g in objects.ToArray())
					if (!g.destroyed && g.activeInHierarchy && (g.GetComponent<Collider2D>()?.OverlapPoint(p) == true
						|| g.GetComponent<BoxCollider>()?.Holds(p) == true))
						foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
							if (Live(b)) Call(b, "OnMouseDown");
			}

			// LateUpdate and FixedUpdate are never called in this loop, while Unity calls both.
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.started) Call(b, "Update");

			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r))
				{
					if (r.owner.destroyed || r.owner.gameObject.destroyed) routines.Remove(r);
					else if (Due(r)) Step(r);
				}

			foreach (Invocation i in invokes.ToArray())
				if (i.frame != frame && Time.time + 1e-4f >= i.at)
				{
					invokes.Remove(i);
					if (!i.owner.destroyed && !i.owner.gameObject.destroyed) Call(i.owner, i.method);
				}

			Overlaps();

			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.started) Call(b, "OnGUI");

			touches.Clear();
			keysUp.Clear();
			Object[] dying = doomed.ToArray();
			doomed.Clear();
			foreach (Object o in dying) Kill(o);
			if (pending != null) Load(pending.Value);
		}

		/// <summary>Pairs that begin to overlap this frame: triggers when either is a trigger, else
		/// 2D collisions when either has a Rigidbody2D; BoxCollider pairs collide in 3D.</summary>
		static void Overlaps()
		{
			// Only Enter messages are sent. No Stay or Exit message is ever sent, unlike Unity,
			// and a pair that stays overlapping is kept in overlaps so it does not enter again.
			HashSet<(Component, Component)> now = new HashSet<(Component, Component)>();
			Begun(Active<Collider2D>(), c => c.bounds, now, (a, b) =>
			{
				// Triggers fire here with no Rigidbody2D on either object, whereas Unity needs one
				// on at least one of them.
				if (a.isTrigger || b.isTrigger)
				{
					SendAll(a.gameObject, "OnTriggerEnter2D", b);
					SendAll(b.gameObject, "OnTriggerEnter2D", a);
				}
				else if (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null)
				{
					SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject, collider = b });
					SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, collider = a });
				}
			});
			// BoxCollider pairs get OnCollisionEnter with no Rigidbody and no physics response,
			// unlike Unity, which needs a Rigidbody on one of them.
			Begun(Active<BoxCollider>(), c => c.bounds, now, (a, b) =>
			{
				SendAll(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
				SendAll(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
			});
			overlaps = now;
		}

		static void Begun<T>(List<T> colliders, Func<T, Bounds> bounds, HashSet<(Component, Component)> now, Action<T, T> begin) where T : Component
		{
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					T a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !bounds(a).Intersects(bounds(b))) continue;
					now.Add((a, b));
					if (!overlaps.Contains((a, b))) begin(a, b);
				}
		}

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				if (g.activeInHierarchy) Deactivate(g);
				Erase(g);
			}
			else if (o is Component c && !(o is Transform))
			{
				// OnDestroy is never called when a component or object is destroyed, unlike Unity;
				// only OnDisable runs.
				if (c is MonoBehaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				routines.RemoveAll(r => r.owner == c);
			}
		}

		static void Erase(GameObject g)
		{
			foreach (Transform child in g.transform.children.ToArray()) Erase(child.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			routines.RemoveAll(r => r.owner.gameObject == g);
			objects.Remove(g);
			g.transform.parent?.children.Remove(g.transform);
		}

		/// <summary>Objects not kept by DontDestroyOnLoad go; sceneLoaded lets the host build the new
		/// scene, whose objects wake once it is built.</summary>
		internal static void Load(int index)
		{
			pending = null;
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parent == null && !g.kept)
				{
					if (g.activeInHierarchy) Deactivate(g);
					Erase(g);
				}
			scene = index;
			Debug.Log("Scene loaded: " + build[index] + " (build index " + index + ")");
			Build(() => SceneManager.Loaded(SceneManager.GetActiveScene()));
		}

		internal static void Build(Action make)
		{
			building = new List<GameObject>();
			try
			{
				make();
			}
			finally
			{
				List<GameObject> made = building;
				building = null;
				foreach (GameObject g in made)
					if (!g.destroyed && g.activeInHierarchy) Activate(g, false);
			}
		}
	}
}
