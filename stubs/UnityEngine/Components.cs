// Stand-in for the Unity engine: the built-in components that the scripts in src/ use.
// Rendering and sound are not rebuilt: these keep what is set on them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// A blank placeholder picture; one world unit square.
	public class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		public int sortingOrder;

		public Bounds bounds
		{
			get
			{
				// Size comes from the scale alone, as if each sprite were one unit square, and the
				// z extent is always 0; Unity measures the sprite itself.
				Vector3 s = transform.lossyScale;
				if (this is SpriteRenderer && ((SpriteRenderer)this).sprite == null) s = Vector3.zero;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0));
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		internal int plays;

		public void Play()
		{
			plays++;
		}
	}

	public class AudioClip : Object
	{
		internal float seconds;

		public float length
		{
			get { return seconds; }
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float pitch = 1;
		public float volume = 1;
		internal bool isPlaying;

		public void Play()
		{
			// isPlaying stays true until Stop, as nothing is played; in Unity it turns false when
			// the clip ends.
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	// Orthographic only.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		public static Camera main
		{
			get
			{
				// Looks the camera up by the name Main Camera; Unity takes the first enabled
				// camera tagged MainCamera.
				GameObject go = GameObject.Find("Main Camera");
				return go == null ? null : (Camera)go.GetComponent(typeof(Camera));
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float x = c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect;
			float y = c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize;
			return new Vector3(x, y, c.z + p.z);
		}

		internal Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float x = ((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width;
			float y = ((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height;
			return new Vector3(x, y, p.z - c.z);
		}
	}

	// Plain 2D physics: gravity, velocity and forces; see Physics for the collisions.
	public class Rigidbody2D : Component
	{
		public float gravityScale = 1;
		public bool isKinematic;
		internal Vector2 velocity;

		// A force acts for one physics step of 0.02 s on a body of mass 1, as in Unity.
		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
		}
	}

	public class Collider2D : Behaviour
	{
		internal virtual Vector2 Size
		{
			get { return new Vector2(1, 1); }
		}

		// World-space rectangle: centre and half extents.
		internal bool Contains(Vector2 p)
		{
			Vector3 c = transform.position;
			Vector2 h = HalfExtents();
			return Math.Abs(p.x - c.x) <= h.x && Math.Abs(p.y - c.y) <= h.y;
		}

		internal Vector2 HalfExtents()
		{
			Vector3 s = transform.lossyScale;
			Vector2 size = Size;
			return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
		}

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position;
			Vector3 b = other.transform.position;
			Vector2 ha = HalfExtents();
			Vector2 hb = other.HalfExtents();
			return Math.Abs(a.x - b.x) < ha.x + hb.x && Math.Abs(a.y - b.y) < ha.y + hb.y;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 Size
		{
			get { return size; }
		}
	}

	public class Collision2D
	{
		internal GameObject other;

		public GameObject gameObject
		{
			get { return other; }
		}
	}
}
