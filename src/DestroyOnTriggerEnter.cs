using System.Collections.Generic;
using UnityEngine;

public class DestroyOnTriggerEnter : MonoBehaviour {
	public List<GameObject> m_toDestroy;

	private void OnTriggerEnter(Collider other) {
		// Only an object with a CharacterController triggers this. Each target's particle system
		// is played just before that target is destroyed.
		if(other.GetComponent<CharacterController>() != null)
		{
			if(m_toDestroy != null)
			{
				foreach(GameObject go in m_toDestroy)
				{
					if(go == null)
					{
						continue;
					}

					ParticleSystem particle = go.GetComponent<ParticleSystem>();
					if(particle != null)
					{
						particle.Play();
					}

					Destroy(go);
				}
			}

			this.enabled = false;
		}
	}
}
