/*
 * Keeps the best result per level in memory for the menu. HighScores is a singleton created when
 * the type loads. Its display names, scene names and score records are parallel, so entry i of
 * each describes the same level.
 */
using System.Collections.Generic;
using System.Linq;

public class HighScoreData {
	public int score;
	public int time;
	public bool perfect;
}

public class HighScores {
	private List<string> m_levelDisplayNames;
	private List<string> m_levelNames;
	private HighScoreData[] m_scores;

	private static HighScores s_instance = new HighScores();

	private HighScores() {
		m_levelDisplayNames = new List<string>() {
			"0: Tutorial",
			"1: Support",
			"2: Surprise",
			"3: Inside",
			"4: Around",
			"About"
		};

		m_levelNames = new List<string>() {
			"Tutorial",
			"Level 1",
			"Level 2",
			"Level 3",
			"Level 4",
			"About"
		};

		m_scores = m_levelNames.Select(_ => new HighScoreData()).ToArray();
	}

	public static HighScores Instance {
		get {
			return s_instance;
		}
	}
	
	public HighScoreData[] Scores {
		get {
			return m_scores;
		}
	}
	
	public List<string> LevelNames {
		get {
			return m_levelNames;
		}
	}
	
	public List<string> LevelDisplayNames {
		get {
			return m_levelDisplayNames;
		}
	}
	
	/// <returns>True if the high score was updated, false otherwise</returns>
	public bool SetHighScore(string levelName, int score, int time, bool perfect) {
		// An unknown level name gives -1 here, which throws on the array access below.
		int nameIndex = m_levelNames.IndexOf(levelName);
		bool update = false;
		// Equal scores are broken by the shorter time, and otherwise only a higher score wins.
		// Records start at a score and time of 0, so a first run scoring 0 is never recorded.
		if(score == m_scores[nameIndex].score)
		{
			update = time < m_scores[nameIndex].time;
		}
		else
		{
			update = score > m_scores[nameIndex].score;
		}
		
		if(update)
		{
			m_scores[nameIndex].score = score;
			m_scores[nameIndex].time = time;
			m_scores[nameIndex].perfect = perfect;
		}
		
		return update;
	}
}
