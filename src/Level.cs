/*
 * Tracks one play of a level. Awake registers the singleton and totals the points of every balloon
 * in the scene, and destroyed balloons add to the score. Finish passes the result to ScoringData
 * and loads the scoring scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Level : MonoBehaviour {
	
	private const string k_scoringSceneName = "Scoring";
	
	public int m_score;
	public int m_availablePoints;

	private float m_startTime;
	public int m_time;

	private List<Baloon> baloons = new List<Baloon>();

	public static Level Instance { get; private set; }

	private void Awake() {
		Instance = this;
		baloons.AddRange(FindObjectsOfType<Baloon>());

		// Aggregate without a seed throws on an empty sequence, so a scene needs at least one
		// balloon.
		m_availablePoints = baloons.Select(b => b.m_points).Aggregate((s1, s2) => s1 + s2);
	}

	public void ScoreBaloon(Baloon baloon) {
		m_score += baloon.m_points;
	}
	
	private void Start() {
		Screen.lockCursor = true;
		Screen.showCursor = false;
		m_score = 0;
		m_startTime = Time.time;
		m_time = 0;
	}
	
	private void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Screen.lockCursor = true;
			Screen.showCursor = false;
		}

		// Elapsed time is rounded up, so 2.1 seconds shows as 3.
		m_time = Mathf.CeilToInt(Time.time - m_startTime);
	}

	public void Finish() {
		ScoringData.Instance.Set(Application.loadedLevelName, m_score, m_availablePoints, m_time);
		
		Application.LoadLevel(k_scoringSceneName);
	}
}
