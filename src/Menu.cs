/*
 * Draws a level-select grid with one button per level from HighScores, filled row by row from left
 * to right. Each button shows the level's best score and time, and clicking it loads that scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class Menu : MonoBehaviour {

	public GUIStyle m_style;

	public int margin = 50;

	public int m_rows = 2;
	public int m_cols = 3;

	private float m_ratio;

	private void Awake() {
		m_ratio = Screen.height / 1080f;
		m_style.fontSize = (int)(m_style.fontSize * m_ratio);
		margin = (int)(margin * m_ratio);
	}

	private void Start () {
		Screen.lockCursor = false;
		Screen.showCursor = true;
	}
	
	private void OnGUI() {
		int cols = m_cols + 1;
		int rows = m_rows + 1;

		// Each axis has one more margin than cells, so 3 columns need 4 margins. The remaining
		// space is split evenly among the cells.
		int yMargin = rows * margin;
		int xMargin = cols * margin;

		int totalY = Screen.height - yMargin;
		int totalX = Screen.width - xMargin;
		
		// On a 1920-wide screen with a margin of 50 and 3 columns, 1920 - 200 = 1720, so each
		// button is 573 pixels wide.
		int yArea = totalY / m_rows;
		int xArea = totalX / m_cols;
		
		int levelIndex = 0;

		List<string> levelNames = HighScores.Instance.LevelNames;
		List<string> levelDisplayNames = HighScores.Instance.LevelDisplayNames;
		HighScoreData[] scores = HighScores.Instance.Scores;
		
		for (int row = 0; row < m_rows; row++) {
			for (int col = 0; col < m_cols; col++) {
				// Stops once the level names run out, leaving any remaining cells empty.
				if(levelNames.Count <= levelIndex) {
					return;
				}

				string levelName = levelNames[levelIndex];
				string displayName = levelDisplayNames[levelIndex];
				
				int xPos = (col + 1) * margin + col * xArea;
				int yPos = (row + 1) * margin + row * yArea;

				// The sixth entry gets a plain button with no score text.
				if(levelIndex == 5)
				{
					if (GUI.Button(new Rect(xPos, yPos, xArea, yArea), displayName, m_style)) {
						Application.LoadLevel(levelName);
					}
				}
				else if(GUI.Button(new Rect(xPos, yPos, xArea, yArea), 
				                   displayName + "\nHigh Score: " + scores[levelIndex].score + "\nTime: " + scores[levelIndex].time + " seconds" + (scores[levelIndex].perfect ? "\nPERFECT!" : string.Empty), m_style)) {
					Application.LoadLevel(levelName);
				}
				levelIndex++;
			}
		} 
	}
}
