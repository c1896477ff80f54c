/*
 * Each physics step, pushes the rigidbody upward with a constant acceleration while its upward
 * speed is below m_maxFloatSpeed.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class Floats : MonoBehaviour {

	private Rigidbody m_rigidbody;

	public float m_floatAcceleration = 1.0f;
	public float m_maxFloatSpeed = 2.0f;

	private void Awake() {
		m_rigidbody = rigidbody;
	}

	private void FixedUpdate() {
		if(m_rigidbody.velocity.y < m_maxFloatSpeed)
		{
			m_rigidbody.AddForce(Vector3.up * m_floatAcceleration, ForceMode.Acceleration);
		}
	}
}
