/*
 * When this object is destroyed, sets the assigned Animator's Running flag to true.
 */
using UnityEngine;

public class PlayAnimationOnDestroy : MonoBehaviour {
	public Animator m_animator;
	private void OnDestroy() {
		if(m_animator != null)
		{
			m_animator.SetBool("Running", true);
		}
	}
}
