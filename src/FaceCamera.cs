/*
 * Each frame, turns this object to point away from the first camera found, rotating only about the
 * vertical axis.
 */
using UnityEngine;

public class FaceCamera : MonoBehaviour {


	private Camera m_camera;

	private void Start() {
		m_camera = FindObjectOfType<Camera>();
	}

	private void Update () {
		Vector3 direction = transform.position - m_camera.transform.position;
		direction.y = 0;
		transform.rotation = Quaternion.LookRotation(direction);
	}
}
