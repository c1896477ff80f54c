/*
 * Shows a credits screen with an immediate-mode GUI. A text label fills the top three fifths of
 * the screen, and below it a button loads the main menu scene.
 */
using UnityEngine;

public class About : MonoBehaviour {

	private const string k_mainMenuName = "Main Menu";

	public GUIStyle m_textStyle;
	public GUIStyle m_buttonStyle;

	private float m_ratio;

	private void Awake() {
		// Font sizes are scaled against a 1080-pixel-high reference, so on a 540-pixel screen a
		// size-30 style becomes 15.
		m_ratio = Screen.height / 1080f;
		m_textStyle.fontSize = (int)(m_textStyle.fontSize * m_ratio);
		m_buttonStyle.fontSize = (int)(m_buttonStyle.fontSize * m_ratio);
	}

	private void Start () {
		Screen.lockCursor = false;
		Screen.showCursor = true;
	}

    private void OnGUI() {
		float area = Screen.height / 5;
		GUI.Label(new Rect(Screen.width / 4, 0, Screen.width / 2, area * 3), "Me And My Arrow\nBy Alex Example\nFor Ludum Dare Compo 28\nDecember 13-15, 2013", m_textStyle);
		if(GUI.Button(new Rect(Screen.width / 4, area * 3, Screen.width /  2, area), "Awesome!", m_buttonStyle))
		{
			Application.LoadLevel(k_mainMenuName);
		}
	}
}
