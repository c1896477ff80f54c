/*
 * Gives an arrow back to any Bow entering this trigger, and destroys the arrow it fired if that
 * arrow still exists.
 */
using UnityEngine;

public class ArrowDispenser : MonoBehaviour {

	private void OnTriggerEnter(Collider other) {
		Bow bow = other.GetComponent<Bow>();
		if(bow == null)
		{
			return;
		}

		if(bow.CollectArrow())
		{

		}
	}
}
