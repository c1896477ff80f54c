/*
 * Ends the level when a CharacterController enters. The coroutine plays the victory sound, waits
 * two seconds, then calls Level.Finish, and m_fired blocks any repeats.
 */
using UnityEngine;
using System.Collections;

public class Goal : MonoBehaviour {

	private bool m_fired;

	private void Start() {
		m_fired = false;
	}

	private IEnumerator OnTriggerEnter(Collider other) {
		if(!m_fired)
		{
			CharacterController player = other.GetComponent<CharacterController>();
			if(player != null)
			{
				m_fired = true;
				Sounds.Play(Sounds.Sound.Victory);
				yield return new WaitForSeconds(2.0f);

				Level.Instance.Finish();
			}
		}
	} 
}
