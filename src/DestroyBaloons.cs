/*
 * Destroys any object on the Baloons layer that enters this trigger.
 */
using UnityEngine;

public class DestroyBaloons : MonoBehaviour {
	private void OnTriggerEnter(Collider other) {
		if(other.gameObject.layer == LayerMask.NameToLayer("Baloons"))
		{
			Destroy(other.gameObject);
		}
	}
}
