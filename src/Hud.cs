/*
 * Shows the current score against the available points, plus the elapsed seconds, reading both
 * from Level.Instance on every GUI pass. The font is scaled for screen height.
 */
using UnityEngine;

public class Hud : MonoBehaviour {

	public GUIStyle m_style;

	private float m_ratio;

	private void Awake() {
		m_ratio = Screen.height / 1080f;
		m_style.fontSize = (int)(m_style.fontSize * m_ratio);
	}

	private void OnGUI() {
		Level level = Level.Instance;

		GUI.Label(new Rect(10, 10, 100, 100), "Score: " + level.m_score + " / " + level.m_availablePoints, m_style);
		GUI.Label(new Rect(10, 50 * m_ratio, 100, 100), "Time: " + level.m_time, m_style);
	}
}
