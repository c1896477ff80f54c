/*
 * Hides the target at start. Once every listed dependency is active in the same frame, it shows
 * the target and disables itself to stop checking.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivateOnOthersActive : MonoBehaviour {

	public GameObject m_toActivate;
	public List<GameObject> m_dependencies;

	private void Start() {
		m_toActivate.SetActive(false);
	}

	private void Update() {
		foreach(GameObject obj in m_dependencies) {
			if(!obj.activeSelf) {
				return;
			}
		}
		m_toActivate.SetActive(true);
		enabled = false;
	}
}
