using System.Collections.Generic;
using UnityEngine;

public class DestroyOnTriggerEnter : MonoBehaviour {
	public List<GameObject> m_toDestroy;

	private void OnTriggerEnter(Collider other) {
		// Only an object with a CharacterController triggers this. Each target's particle system
		// is played, and that target is destroyed once the effect's duration is over.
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
					float delay = 0;
					if(particle != null)
					{
						particle.Play();
						delay = particle.duration;
					}

					Destroy(go, delay);
				}
			}

			this.enabled = false;
		}
	}
}
