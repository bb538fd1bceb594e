// Stands in for the Unity engine: the built-in components that the scripts ask for (colliders, camera, renderer,
// animator) and UnityEngine.UI's Text. They hold their values; nothing is drawn or animated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// What Collider and Collider2D share here: a size that the host sets, centred on the object's world position.
	public class Shape : Component
	{
		public Vector2 size = new Vector2 (1f, 1f);

		public Bounds bounds { get { return new Bounds { center = transform.position, size = size }; } }
	}

	public class Collider : Shape
	{
	}

	public class Collider2D : Shape
	{
	}

	public class Camera : Component
	{
		public float orthographicSize = 5f;

		public static Camera main { get { return GameObject.FindGameObjectsWithTag ("MainCamera").Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null); } }
	}

	public class Material
	{
		public Color color = new Color (1f, 1f, 1f, 1f);
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class Animator : Component
	{
		Dictionary<string, int> integers = new Dictionary<string, int> ();

		public void SetInteger (string name, int value)
		{
			integers [name] = value;
		}

		public int GetInteger (string name)
		{
			return integers.GetValueOrDefault (name);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color = new Color (1f, 1f, 1f, 1f);
	}
}
