// Stand-in for the game engine's Transform (namespace UnityEngine), which can't be had here: a
// position, rotation and scale in a parent/child tree. Moves and turns are in the object's own axes;
// scale is kept but, with no renderer here, does not move children.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		// Attaching keeps the local position and rotation, as the host sets them after.
		public Transform parent
		{
			get => up;
			set { up?.children.Remove(this); up = value; value?.children.Add(this); }
		}

		public Transform root => up == null ? this : up.root;

		public Vector3 position
		{
			get => up == null ? localPosition : up.position + up.rotation * localPosition;
			set => localPosition = up == null ? value : up.rotation.inverse * (value - up.position);
		}

		public Quaternion rotation
		{
			get => up == null ? localRotation : up.rotation * localRotation;
			set => localRotation = up == null ? value : up.rotation.inverse * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
		public int GetChildCount() => children.Count;
		public Transform GetChild(int index) => children[index];

		// "a/b" below this transform; "/a/b" from a root object of the scene.
		public Transform Find(string path) => Walk(path.StartsWith("/") ? null : this, path.TrimStart('/'));

		internal static Transform Walk(Transform at, string path)
		{
			var next = at == null ? Engine.objects.Select(o => o.transform).Where(t => t.up == null) : at.children;
			foreach (var name in path.Split('/'))
			{
				at = next.FirstOrDefault(t => t.gameObject.name == name);
				if (at == null)
					return null;
				next = at.children;
			}
			return at;
		}
	}
}
