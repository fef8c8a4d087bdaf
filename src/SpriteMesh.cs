/*
 * Builds a one-unit square quad centred on the origin and assigns it to this object's MeshFilter.
 * Its UVs span the whole texture and its normals point along -z.
 */
using System;
using UnityEngine;

[Serializable]
public class SpriteMesh : MonoBehaviour
{
	public void Awake()
	{
		Vector3[] vertices = new Vector3[]
		{
			new Vector3(-0.5f, -0.5f, 0),
			new Vector3(0.5f, -0.5f, 0),
			new Vector3(-0.5f, 0.5f, 0),
			new Vector3(0.5f, 0.5f, 0)
		};
		Vector3[] normals = new Vector3[4];
		int counter = 0;
		for (counter = 0; counter < normals.Length; counter++)
		{
			normals[counter] = Vector3.back;
		}

		Vector2[] uv = new Vector2[]
		{
			new Vector2(0, 0),
			new Vector2(1, 0),
			new Vector2(0, 1),
			new Vector2(1, 1)
		};
		// The triangles 0-2-3 and 0-3-1 run clockwise seen from -z, which is the side Unity treats
		// as the front face.
		int[] triangles = new int[]
		{
			0,
			2,
			3,
			0,
			3,
			1
		};
		MeshFilter filter = (MeshFilter)GetComponent(typeof(MeshFilter));
		Mesh mesh = new Mesh();
		mesh.vertices = vertices;
		// Vertices are assigned first because Unity checks triangle indices against the current
		// vertex count.
		mesh.triangles = triangles;
		mesh.uv = uv;
		mesh.normals = normals;
		filter.mesh = mesh;
	}
}
