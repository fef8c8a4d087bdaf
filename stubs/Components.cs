// Stand-in for the game engine's components and physics (namespace UnityEngine), which can't be had
// here. There is no renderer, audio or physics engine: renderers, lights and animations keep what the
// scripts set; colliders are spheres of a radius the host sets; rigidbodies move by their velocity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material
	{
		public Color color = Color.white;
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Vector2 mainTextureOffset
		{
			get => offsets.GetValueOrDefault("_MainTex");
			set => SetTextureOffset("_MainTex", value);
		}

		public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
		internal Material Copy() => new Material { color = color, offsets = new Dictionary<string, Vector2>(offsets) };
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public enum PlayMode { StopAll }

	public class Animation : Component
	{
		public string playing { get; private set; }
		public void Play(string name) => playing = name;
		public void Play(string name, PlayMode mode) => playing = name;
		public void CrossFade(string name) => playing = name;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Light : Behaviour
	{
	}

	public class Mesh
	{
		public Vector3[] vertices, normals;
		public Vector2[] uv;
		public int[] triangles;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c);

		// From the camera through a pixel of the screen (0, 0 at the bottom left), with a view 60 degrees tall.
		public Ray ScreenPointToRay(Vector3 position)
		{
			var tall = (float)Math.Tan(Math.PI / 6) * 2;
			var through = new Vector3((position.x / Screen.width - 0.5f) * tall * Screen.width / Screen.height, (position.y / Screen.height - 0.5f) * tall, 1);
			return new Ray(transform.position, transform.rotation * through);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Clear()
		{
			ignored.Clear();
			touching.Clear();
		}

		static List<Collider> Colliders() => Engine.objects.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

		public static void IgnoreCollision(Collider a, Collider b)
		{
			ignored.Add((a, b));
			ignored.Add((b, a));
		}

		// Moves the rigidbodies, then tells both objects of each pair of colliders that begins to overlap.
		internal static void Step()
		{
			foreach (var body in Engine.objects.SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
				body.transform.position += body.velocity * Time.deltaTime;
			var all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (var i = 0; i < all.Count; i++)
				for (var j = i + 1; j < all.Count; j++)
					if (!ignored.Contains((all[i], all[j])) && Vector3.Distance(all[i].transform.position, all[j].transform.position) < all[i].radius + all[j].radius)
						now.Add((all[i], all[j]));
			var begun = now.Where(pair => !touching.Contains(pair)).ToList();
			touching = now;
			foreach (var (a, b) in begun)
			{
				Hit(a, b);
				Hit(b, a);
			}
		}

		static void Hit(Collider self, Collider other)
		{
			var collision = new Collision { gameObject = other.gameObject };
			foreach (var c in self.gameObject.components.ToList())
				Engine.Send(c, "OnCollisionEnter", collision);
		}

		// The nearest collider the ray enters within maxDistance; one that holds the origin, or whose
		// object is on layer 2 ("Ignore Raycast"), is skipped.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			var ray = new Ray(origin, direction);
			foreach (var c in Colliders().Where(c => c.gameObject.layer != 2))
			{
				var to = c.transform.position - origin;
				var along = Vector3.Dot(to, ray.direction);
				var chord = c.radius * c.radius - (Vector3.Dot(to, to) - along * along);
				var enter = along - (float)Math.Sqrt(Math.Max(chord, 0));
				if (to.magnitude >= c.radius && chord >= 0 && enter >= 0 && enter <= maxDistance)
				{
					maxDistance = enter;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
