/*
 * Shows the end-of-round results screen. Each GUI pass reads the score, maximum score, time and
 * new-record flag from the shared ScoringData instance and draws them as stacked rows, and the
 * button loads the main menu scene.
 */
using UnityEngine;

public class Scoring : MonoBehaviour 
{
	public GUIStyle m_textStyle;
	public GUIStyle m_buttonStyle;

	const string k_mainMenuName = "Main Menu";

	float m_ratio;

	void Awake()
	{
		// Scales font sizes against a 1080-pixel-tall reference, so a 540-pixel screen gives a
		// ratio of 0.5 and halves each size.
		m_ratio = Screen.height / 1080f;
		m_textStyle.fontSize = (int)(m_textStyle.fontSize * m_ratio);
		m_buttonStyle.fontSize = (int)(m_buttonStyle.fontSize * m_ratio);
	}

	void Start(){
		Screen.lockCursor = false;
		Screen.showCursor = true;
	}

	void OnGUI()
	{
		// Divides the screen into fifths, and rows sit at offsets 0 to 3 times this height.
		float height = Screen.height / 5;
		ScoringData data = ScoringData.Instance;
		GUI.Label (new Rect (Screen.width / 4, 0, Screen.width / 2, height),
			"Score: " + data.Score + " / " + data.MaxScore, m_textStyle);
		GUI.Label (new Rect (Screen.width / 4, height, Screen.width / 2f, height),
			"Time: " + data.Time, m_textStyle);
		if (data.NewRecord) {
			// Adds "PERFECT!" only when the score equals the maximum.
			string newRecordText = "New Record!" + (data.Score == data.MaxScore ? " PERFECT!" : string.Empty);
			GUI.Label (new Rect (Screen.width / 4, height * 2, Screen.width / 2, height), newRecordText, m_textStyle);
		}
		if (GUI.Button (new Rect (Screen.width / 4, height * 3, Screen.width / 2, height), "Okay!", m_buttonStyle)) {
			Application.LoadLevel (k_mainMenuName);
		}
	}
}
