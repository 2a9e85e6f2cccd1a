// Stand-in for the Unity engine: the components and assets that the scripts use. They hold what
// the scripts set; Rigidbody and Collider are moved and checked by Engine, AudioSource prints what
// it plays, Camera projects between the screen and the world.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1;
		public float drag;
	}

	// An axis-aligned box: the object's position plus or minus half its scale.
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();

		public Material(string name) { this.name = name; }

		public void SetColor(string property, Color color) { colors[property] = color; }
		public void SetTexture(string property, Texture texture) { textures[property] = texture; }
		public void SetTextureScale(string property, Vector2 scale) { textureScales[property] = scale; }

		internal Material Copy()
		{
			Material m = new Material(name);
			m.colors = new Dictionary<string, Color>(colors);
			m.textures = new Dictionary<string, Texture>(textures);
			m.textureScales = new Dictionary<string, Vector2>(textureScales);
			return m;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material("Default");

		// Each copy gets a material of its own, as renderer.material gives in Unity.
		internal override void Copied() { material = material == null ? null : material.Copy(); }
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1;
		public float range = 10;
	}

	public class Canvas : Behaviour { }

	public class NavMeshObstacle : Behaviour
	{
		public bool carving;
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		public bool SetDestination(Vector3 target) { destination = target; return true; }
		public void Resume() { }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	// The stand-in's speaker: it prints the name of each clip it plays.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public float volume = 1;
		public float panLevel = 1;
		public float pan;

		public void Play() { Console.WriteLine("[sound] " + (clip == null ? "none" : clip.name) + (loop ? " (loop)" : "")); }
		public void PlayOneShot(AudioClip shot) { Console.WriteLine("[sound] " + (shot == null ? "none" : shot.name)); }
	}

	// A perspective camera on its transform, looking along its forward axis.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public int pixelWidth = 800;
		public int pixelHeight = 600;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (go.GetComponent<Camera>() != null)
						return go.GetComponent<Camera>();
				return null;
			}
		}

		float HalfHeight { get { return Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float HalfWidth { get { return HalfHeight * pixelWidth / pixelHeight; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 local = new Vector3((position.x / pixelWidth * 2 - 1) * HalfWidth, (position.y / pixelHeight * 2 - 1) * HalfHeight, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		// z is the depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / local.z / HalfWidth + 1) / 2 * pixelWidth, (local.y / local.z / HalfHeight + 1) / 2 * pixelHeight, local.z);
		}
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public enum KeyCode { Space, E, Escape }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public FontStyle fontStyle;
	}
}
