/*
 * When this object is destroyed, plays the particle system on the referenced object, if both
 * exist.
 */
using UnityEngine;

public class EmitParticlesOnDestroy : MonoBehaviour {
	public GameObject m_particleSystem;

	private void OnDestroy() {
		if(m_particleSystem != null)
		{
			ParticleSystem particle = m_particleSystem.GetComponent<ParticleSystem>();
			if(particle != null)
			{
				particle.Play();
			}
		}
	}
}
