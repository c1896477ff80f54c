// Stand-in for the Unity 4 engine's built-in components and assets, not the engine itself: they are
// kept as data for the scripts and the host to read. Nothing is rendered or heard, and no collision
// is detected: the host sends OnTriggerEnter and OnTriggerStay. The Rigidbody moves in Engine.Step.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum ForceMode {
		Acceleration,
	}

	public class Rigidbody : Component {

		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;

		public void AddForce(Vector3 force, ForceMode mode) {
			velocity += force * Time.deltaTime;
		}
	}

	public class Collider : Component {
	}

	public class CharacterController : Collider {

		// Set by the host.
		public bool isGrounded;
	}

	public class Camera : Behaviour {

		public float fieldOfView = 60;
	}

	public class Renderer : Component {

		public bool enabled = true;
	}

	public class MeshRenderer : Renderer {
	}

	public class LineRenderer : Renderer {

		private Vector3[] m_positions = new Vector3[0];

		public bool useWorldSpace = true;

		public void SetVertexCount(int count) {
			Array.Resize(ref m_positions, count);
		}

		public void SetPosition(int index, Vector3 position) {
			m_positions[index] = position;
		}

		public Vector3 GetPosition(int index) {
			return m_positions[index];
		}
	}

	public class MeshFilter : Component {

		public Mesh mesh;
	}

	public class Mesh : Object {

		public Vector3[] vertices;
		public Vector2[] uv;
		public int[] triangles;
		public Vector3[] normals;

		// Each vertex gets the sum of its triangles' facing, normalized. Front faces wind clockwise.
		public void RecalculateNormals() {
			normals = new Vector3[vertices.Length];
			for(int ii = 0; ii < triangles.Length; ii += 3)
			{
				Vector3 corner = vertices[triangles[ii]];
				Vector3 facing = Vector3.Cross(vertices[triangles[ii + 1]] - corner, vertices[triangles[ii + 2]] - corner);
				for(int jj = ii; jj < ii + 3; ++jj)
				{
					normals[triangles[jj]] += facing;
				}
			}
			for(int ii = 0; ii < normals.Length; ++ii)
			{
				normals[ii] = normals[ii].normalized;
			}
		}
	}

	public class ParticleSystem : Component {

		public bool isPlaying { get; private set; }

		public float duration = 5.0f;

		public void Play() {
			isPlaying = true;
		}
	}

	public class Animator : Behaviour {

		private Dictionary<string, bool> m_bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			m_bools[name] = value;
		}

		public bool GetBool(string name) {
			bool value;
			m_bools.TryGetValue(name, out value);
			return value;
		}
	}

	public class AudioSource : Behaviour {

		public void PlayOneShot(AudioClip clip) {
			Engine.Played.Add(clip);
		}
	}

	// A blank placeholder: a name and nothing to hear.
	public class AudioClip : Object {
	}

	// A blank placeholder: a name and a size and nothing to see.
	public class Texture : Object {

		public int width;
		public int height;
	}
}
