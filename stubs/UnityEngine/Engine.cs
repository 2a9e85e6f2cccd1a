// Stand-in for the Unity engine: the frame loop that the host drives. Each frame: Start for new
// behaviours, physics (rigidbodies move by their velocity, OnCollisionEnter when colliders start to
// overlap), Update, due Invokes, LateUpdate, then the destroys and the scene load of that frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Collider otherCollider;
	}

	public static class Engine
	{
		// Unscaled length of a frame: at most 2 units a frame for a shot at 100 units/s.
		public static float frameTime = 0.02f;
		// Builds the named scene; set by the host.
		public static Action<string> sceneBuilder;
		public static bool running = true;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static string levelToLoad;
		static List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();
		static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		static HashSet<long> touching = new HashSet<long>();

		public static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;

			bool again = true;
			while (again)
			{
				again = false;
				foreach (MonoBehaviour b in Behaviours())
					if (b.enabled && !b.started)
					{
						b.started = again = true;
						Send(b, "Start");
					}
			}
			Physics();
			SendToStarted("Update");
			foreach (Tuple<MonoBehaviour, string, float> i in invokes.ToArray())
				if (i.Item3 <= Time.time)
				{
					invokes.Remove(i);
					if (!i.Item1.IsDead)
						Send(i.Item1, i.Item2);
				}
			SendToStarted("LateUpdate");

			foreach (KeyValuePair<GameObject, float> d in destroys.ToArray())
				if (d.Value <= Time.time)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null)
						DestroyNow(go);
				destroys.Clear();
				invokes.Clear();
				touching.Clear();
				Application.loadedLevelName = name;
				sceneBuilder(name);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.IsDead)
						list.Add((MonoBehaviour)c);
			return list;
		}

		static void SendToStarted(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.enabled && b.started)
					Send(b, message);
		}

		// Calls the message if the script declares it, private or not. As in Unity, an exception
		// is printed and the frame goes on.
		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("Exception in " + b.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}

		internal static void Invoke(MonoBehaviour b, string message, float delay)
		{
			invokes.Add(Tuple.Create(b, message, Time.time + delay));
		}

		static void Physics()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in objects)
			{
				Rigidbody rb = go.rigidbody;
				if (rb != null && !rb.isKinematic)
				{
					if (rb.useGravity)
						rb.velocity = rb.velocity - Vector3.up * 9.81f * Time.deltaTime;
					rb.velocity = rb.velocity * Math.Max(0, 1 - rb.drag * Time.deltaTime);
					go.transform.position = go.transform.position + rb.velocity * Time.deltaTime;
				}
				if (go.collider != null && go.collider.enabled)
					colliders.Add(go.collider);
			}

			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < colliders.Count; i++)
			{
				if (!Moves(colliders[i]))
					continue;
				for (int j = 0; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// A pair of two moving bodies is seen from both sides: take it once.
					if (i == j || (j < i && Moves(b)) || !Overlap(a.transform, b.transform))
						continue;
					// Overlapping bodies are only reported and are never pushed apart, unlike
					// Unity, where non-trigger colliders block each other.
					long key = Math.Min(a.id, b.id) * (1L << 32) + Math.Max(a.id, b.id);
					now.Add(key);
					if (!touching.Contains(key))
					{
						SendCollision(a, b);
						SendCollision(b, a);
					}
				}
			}
			touching = now;
		}

		static bool Moves(Collider c)
		{
			Rigidbody rb = c.rigidbody;
			return rb != null && !rb.isKinematic;
		}

		static bool Overlap(Transform a, Transform b)
		{
			Vector3 d = a.position - b.position;
			// Boxes come from world position and localScale alone, ignoring rotation, parent scale
			// and the collider's own shape, unlike Unity.
			return Math.Abs(d.x) * 2 < Math.Abs(a.localScale.x) + Math.Abs(b.localScale.x)
				&& Math.Abs(d.y) * 2 < Math.Abs(a.localScale.y) + Math.Abs(b.localScale.y)
				&& Math.Abs(d.z) * 2 < Math.Abs(a.localScale.z) + Math.Abs(b.localScale.z);
		}

		static void SendCollision(Collider self, Collider other)
		{
			Collision collision = new Collision();
			collision.contacts = new ContactPoint[] { new ContactPoint { otherCollider = other } };
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour && !c.IsDead)
					Send((MonoBehaviour)c, "OnCollisionEnter", collision);
		}

		internal static void Destroy(GameObject go, float delay)
		{
			destroys.Add(new KeyValuePair<GameObject, float>(go, Time.time + delay));
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed)
				return;
			foreach (Transform child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour)
					Send((MonoBehaviour)c, "OnDestroy");
			go.destroyed = true;
			objects.Remove(go);
			if (go.transform.parentTransform != null)
				go.transform.parentTransform.children.Remove(go.transform);
		}

		internal static void TakeOutOfScene(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				TakeOutOfScene(child.gameObject);
		}

		// Instantiate: a deep copy of the prefab with its children, components and their public
		// fields; the copy's root is named "name(Clone)".
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy(original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.transform.parentTransform = parent;
			if (parent != null)
				parent.children.Add(copy.transform);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
			{
				if (c is Transform)
					continue;
				Component n = copy.AddComponent(c.GetType());
				// Only public instance fields are copied; Unity's Instantiate also copies private
				// fields marked SerializeField.
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					f.SetValue(n, f.GetValue(c));
				n.Copied();
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}
	}
}
