// Stand-in for the Unity engine's built-in components: renderers, sprites, animation, particles,
// audio, camera, colliders and rigidbodies. Plain state: nothing is drawn or heard.
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Behaviour
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer { }

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, name = texture.name };
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>Host side: the last trigger set.</summary>
		public string lastTrigger;

		public void SetTrigger(string name) { lastTrigger = name; }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }

		public bool Play() { return isPlaying = true; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public float aspect = 0.5625f;

		/// <summary>The first active camera.</summary>
		public static Camera main { get { return Engine.Active<Camera>().FirstOrDefault(); } }

		/// <summary>A plain mapping: screen units are world units, offset by the camera's position.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3(p.x + transform.position.x, p.y + transform.position.y, p.z);
		}
	}

	public class Rigidbody2D : Component { }

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		internal virtual Vector2 Size { get { return Vector2.zero; } }

		/// <summary>Follows the object's position; flat in z.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 c = transform.position;
				return new Bounds(new Vector3(c.x + offset.x, c.y + offset.y, 0), new Vector3(Size.x, Size.y, 0));
			}
		}

		public bool OverlapPoint(Vector2 point)
		{
			return enabled && !destroyed && gameObject.activeInHierarchy && bounds.Contains(point);
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 Size { get { return size; } }
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		public Bounds bounds { get { return new Bounds(transform.position + center, size); } }

		/// <summary>Holds the point in x and y, the screen plane.</summary>
		internal bool Holds(Vector3 p)
		{
			Bounds b = bounds;
			return enabled && gameObject.activeInHierarchy && p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Collider2D collider;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics2D
	{
		/// <summary>The first enabled collider on an active object that holds the point.</summary>
		public static Collider2D OverlapPoint(Vector2 point)
		{
			return Engine.Active<Collider2D>().FirstOrDefault(c => c.OverlapPoint(point));
		}
	}
}
