/*
 * Scores a balloon when it is destroyed. It plays a pop, adds its points to the level, shows the
 * objects hidden in Awake and destroys the linked ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class Baloon : MonoBehaviour {

	public int m_points = 5;
	public List<GameObject> m_enableOnDestroy;
	public List<GameObject> m_destroyOnDestroy;

	private void Awake() {
		foreach(GameObject go in m_enableOnDestroy)
		{
			go.SetActive(false);
		}
	}

	private void OnDestroy() {
		Sounds.Play(Sounds.Sound.Pop);

		Level.Instance.ScoreBaloon(this);

		foreach(GameObject go in m_enableOnDestroy)
		{
			if(go != null)
			{
				go.SetActive(true);
			}
		}
		foreach(GameObject go in m_destroyOnDestroy)
		{
			if(go != null)
			{
				Destroy(go);
			}
		}
	}
}
