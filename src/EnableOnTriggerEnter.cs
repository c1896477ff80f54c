/*
 * Hides the listed targets at start. When an object with a CharacterController enters this
 * trigger, it shows them again and then disables this component.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnableOnTriggerEnter : MonoBehaviour {
	
	public List<GameObject> m_targets;

	private void Start () {
		foreach(GameObject go in m_targets)
		{
			if(go != null)
			{
				go.SetActive(false);
			}
		}
	}

	private void OnTriggerEnter(Collider other) {
		if(other.GetComponent<CharacterController>() == null)
		{
			return;
		}

		foreach(GameObject go in m_targets)
		{
			if(go != null)
			{
				go.SetActive(true);
			}
		}

		this.enabled = false;
	}
}
