/// <summary>
/// Holds the latest level result for the scoring scene as a lazily created singleton. Set stores
/// the result and records it in HighScores, counting a run as perfect when the score equals the
/// maximum.
/// </summary>
public class ScoringData {
	
	private static ScoringData s_instance;
	
	public static ScoringData Instance {
		get {
			if(s_instance == null) {
				s_instance = new ScoringData();
			}
			
			return s_instance;
		}
	}
	
	public int Score { get; private set; }
	
	public int MaxScore { get; private set; }
	
	public int Time { get; private set; }
	
	public bool NewRecord { get; private set; }

	public void Set(string levelName, int score, int maxScore, int time) {
		Score = score;
		MaxScore = maxScore;
		Time = time;
		
		NewRecord = HighScores.Instance.SetHighScore(levelName, Score, Time, Score == MaxScore);
	}
}
