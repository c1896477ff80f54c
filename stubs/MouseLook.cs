// Stand-in for MouseLook from the engine's Standard Assets, written from its callers: Bow reads and
// sets sensitivityX on the player's and sensitivityY on the camera's.
using UnityEngine;

public class MouseLook : MonoBehaviour {

	public float sensitivityX = 5.0f;
	public float sensitivityY = 5.0f;

	private void Update() {
		// Turns around the world's up by "Mouse X" and tilts around its own right by "Mouse Y".
		transform.rotation = Quaternion.AngleAxis(Input.GetAxis("Mouse X") * sensitivityX, Vector3.up) * transform.rotation * Quaternion.AngleAxis(-Input.GetAxis("Mouse Y") * sensitivityY, Vector3.right);
	}
}
