// Stand-in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool IsDead { get { return destroyed; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.IsDead;
			bool bNull = (object)b == null || b.IsDead;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>
		/// Casts to GameObject, so a component passed here throws here, where Unity clones the
		/// component's whole object and returns the copy of that component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone((GameObject)original, position, rotation);
		}

		/// <summary>
		/// The cast means only game objects can be destroyed here; Unity can also destroy a single
		/// component.
		/// </summary>
		public static void Destroy(Object obj) { Destroy(obj, 0); }

		// Takes effect at the end of the frame in which the delay (game time) has run out.
		public static void Destroy(Object obj, float t) { Engine.Destroy((GameObject)obj, t); }

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.objects)
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;

		// A new object belongs to the live scene; Resources.Add takes a prefab out of it.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T)
					found.Add((T)c);
			return found.ToArray();
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type)
					return c;
			return null;
		}

		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		// Live scene objects only, never prefabs.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool IsDead { get { return destroyed || gameObject.IsDead; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		public Light light { get { return gameObject.light; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }

		// Called on the copy that Instantiate makes, after the public fields are copied.
		internal virtual void Copied() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Writes straight to the console here; Unity sends it to its log, as Debug.Log does.
		/// </summary>
		public static void print(object message) { Console.WriteLine(message); }

		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
	}

	// Children follow their parent's position and rotation; a parent's scale does not move them.
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// Setting the parent keeps the world position and rotation, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
