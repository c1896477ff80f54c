/*
 * Restores the starting rotation every physics step, undoing any turning.
 */
using UnityEngine;

public class MaintainRotation : MonoBehaviour {
	
	private Quaternion m_rotation;

	private void Start() {
		m_rotation = transform.rotation;
	}

	private void FixedUpdate() {
		transform.rotation = m_rotation;
	}
}
