/*
 * Plays a randomly chosen clip for a game sound through one AudioSource. Callers use the static
 * Play, which forwards to the instance set in the latest Awake and does nothing before any
 * instance exists.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class Sounds : MonoBehaviour 
{
	private static Sounds Instance { get; set; }
	
	/// <summary>
	/// PlaySound uses each value as an index into m_clipLists, so this order must match the Add
	/// order in Awake.
	/// </summary>
	public enum Sound
	{
		Jump,
		Shoot,
		Pop,
		Collect,
		Die,
		Victory,
		ArrowThud,
		Draw,
	}
	
	public List<AudioClip> m_jumpSounds = new List<AudioClip> ();
	public List<AudioClip> m_shootSounds = new List<AudioClip> ();
	public List<AudioClip> m_popSounds = new List<AudioClip> ();
	public List<AudioClip> m_collectSounds = new List<AudioClip> ();
	public List<AudioClip> m_dieSounds = new List<AudioClip> ();
	public List<AudioClip> m_victorySounds = new List<AudioClip> ();
	public List<AudioClip> m_arrowThudSounds = new List<AudioClip> ();
	public List<AudioClip> m_drawSounds = new List<AudioClip> ();
	
	List<List<AudioClip>> m_clipLists;
	
	AudioSource m_audioSource;

	public static void Play(Sound sound)
	{
		if (Instance != null) {
			Instance.PlaySound(sound);
		}
	}
	
	void Awake()
	{
		// A later instance's Awake replaces an earlier one as the target of Play.
		Instance = this;
		m_clipLists = new List<List<AudioClip>> ();
		m_clipLists.Add(m_jumpSounds);
		m_clipLists.Add(m_shootSounds);
		m_clipLists.Add(m_popSounds);
		m_clipLists.Add(m_collectSounds);
		m_clipLists.Add(m_dieSounds);
		m_clipLists.Add(m_victorySounds);		
		m_clipLists.Add(m_arrowThudSounds);
		m_clipLists.Add(m_drawSounds);
		
		m_audioSource = GetComponent<AudioSource> ();
	}
	
	void PlaySound(Sound sound)
	{
		List<AudioClip> clips = m_clipLists [(int)sound];
		// A sound with no assigned clips is silently skipped.
		if (clips.Count == 0) {
			return;
		}
		// The integer overload excludes the upper bound, so three clips give an index of 0, 1 or
		// 2.
		int index = Random.Range (0, clips.Count);
		m_audioSource.PlayOneShot (clips [index]);
	}
}
