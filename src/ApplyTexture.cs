/*
 * Builds a centred unit-cube mesh whose texture coordinates tile the texture in proportion to the
 * object's scale. The first instance's Awake fills the static vertex and triangle arrays that all
 * instances share. Start then calls ApplyRepeat, which makes a new mesh with per-face UVs and
 * assigns it to the MeshFilter.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyTexture : MonoBehaviour {

	public float m_targetRepeatSize = 2.0f;

	private void Awake() {
		// Only the first instance to wake builds the shared arrays. The corner shift below must
		// also run only once, because it edits the static table in place.
		if(s_vertices == null)
		{
			for(int ii = 0; ii < 8; ++ii)
			{
				for(int jj = 0; jj < 3; ++jj)
				{
					// Centres the cube on the origin, so corner coordinates run from -0.5 to 0.5.
					s_cubePoints[ii, jj] -= 0.5f;
				}
			}

			List<Vector3> vertices = new List<Vector3>();
			for(int ii = 0; ii < 6; ++ii)
			{
				// Each face quad is split into two triangles using its corners 0,1,3 and 1,2,3.
				// This gives 36 unshared vertices, so the triangle indices are simply 0 to 35.
				foreach(int jj in s_faceFromQuadIndexes)
				{
					vertices.Add(new Vector3(s_cubePoints[s_cubeFaces[ii, jj], 0], s_cubePoints[s_cubeFaces[ii, jj], 1], s_cubePoints[s_cubeFaces[ii, jj], 2]));
				}
			}
			s_vertices = vertices.ToArray();

			s_triangles = new int[36];
			for(int ii = 0; ii < s_triangles.Length; ++ii)
			{
				s_triangles[ii] = ii;
			}
		}
	}

	public void ApplyRepeat() {
		Mesh mesh = new Mesh();
		mesh.vertices = s_vertices;

		// Repeat counts round up, so a scale of 5 with a repeat size of 2 tiles the texture 3
		// times along that axis.
		int xRepeat = Mathf.CeilToInt(transform.localScale.x / m_targetRepeatSize);
		int yRepeat = Mathf.CeilToInt(transform.localScale.y / m_targetRepeatSize);
		int zRepeat = Mathf.CeilToInt(transform.localScale.z / m_targetRepeatSize);

		int[] repeats = new int[] { xRepeat, yRepeat, zRepeat };

		List<Vector2> uv = new List<Vector2>();
		for(int ii = 0; ii < 6; ++ii)
		{
			int quadDim1 = s_quadDimensions[ii, 0];
			int quadDim2 = s_quadDimensions[ii, 1];

			// Each face takes the repeat counts of the two axes it spans, which s_quadDimensions
			// lists per face.
			int repeat1 = repeats[quadDim1];
			int repeat2 = repeats[quadDim2];

			for(int jj = 0; jj < 6; ++jj)
			{
				// The UV corners follow the same six-vertex order as the face's triangles. They
				// are scaled so they run from 0 to the repeat count on each axis.
				uv.Add(new Vector2(repeat1 * s_indexesForFace[jj, 0], repeat2 * s_indexesForFace[jj, 1]));
			}
		}
		mesh.uv = uv.ToArray();

		mesh.triangles = s_triangles;
		mesh.RecalculateNormals();
		GetComponent<MeshFilter>().mesh = mesh;
	}

	private static float[,] s_cubePoints = new float[,]
	{
		{0, 0, 0},
		{1, 0, 0},
		{0, 1, 0},
		{1, 1, 0},
		{0, 0, 1},
		{1, 0, 1},
		{0, 1, 1},
		{1, 1, 1}
	};

	private static int[,] s_cubeFaces = new int[,]
	{
		{0, 2, 3, 1},
		{5, 7, 6, 4},
		{4, 6, 2, 0},
		{1, 3, 7, 5},
		{2, 6, 7, 3},
		{4, 0, 1, 5}
	};

	private static int[] s_faceFromQuadIndexes = new int[]
	{
		0, 1, 3,
		1, 2, 3
	};

	private static int[,] s_quadDimensions = new int[,]
	{
		{0, 1},
		{0, 1},
		{2, 1},
		{2, 1},
		{0, 2},
		{0, 2}
	};

	private static int[,] s_indexesForFace = new int[,]
	{
		{0, 0},
		{0, 1},
		{1, 0},
		{0, 1},
		{1, 1},
		{1, 0}
	};

	private static Vector3[] s_vertices = null;
	private static int[] s_triangles = null;

	private void Start() {
		ApplyRepeat();
	}
}
