// Stands in for the Unity engine: Object, GameObject, Component, MonoBehaviour and Transform,
// the objects of a plain scene that the scripts run in. It draws nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components.Where (c => !(c is Transform))) {
				Component clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			return copy;
		}

		public static void Destroy (Object obj)
		{
			DestroyObject (obj, 0f);
		}

		public static void DestroyObject (Object obj)
		{
			DestroyObject (obj, 0f);
		}

		public static void DestroyObject (Object obj, float t)
		{
			// Only a GameObject may be passed here. A Component makes the cast throw, unlike
			// Unity, which destroys just that component.
			Engine.Destroy ((GameObject)obj, t);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name)
		{
			return Engine.scene.Find (g => g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.scene.Where (g => g.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (this, routine);
		}

		public void StartCoroutine_Auto (IEnumerator routine)
		{
			Engine.Resume (this, routine);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Transform parent;

		/// <summary>
		/// Adds only the parent's position and ignores its rotation and scale, unlike Unity.
		/// </summary>
		public Vector3 position { get { return parent == null ? localPosition : parent.position + localPosition; } }

		public void Translate (Vector3 translation)
		{
			localPosition = localPosition + localRotation * translation;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}
	}
}
