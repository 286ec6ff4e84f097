/*
 * Plays random clips from sounds through the attached AudioSource, waiting a random minWait to
 * maxWait seconds after each clip ends; hasBeenPlaying starts true, so a wait also comes before
 * the first clip.
 */
using UnityEngine;
using System;

public class BackgroundSound : MonoBehaviour {

	public AudioClip[] sounds;
	public float minWait, maxWait;
	private bool isRunning = true;
	private float timer;
	private float waitTime;
	private bool hasBeenPlaying = true;
	private AudioSource source;

	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (!source.isPlaying && hasBeenPlaying) {
			// A waitTime of 0 means no wait has been chosen yet, so one is drawn here and the
			// timer starts counting on the next frame.
			if (waitTime == 0) {
				waitTime = UnityEngine.Random.Range(minWait,maxWait);
			} else {
				if (timer <= waitTime) {
					timer = timer + UnityEngine.Time.deltaTime;
				} else {
					hasBeenPlaying = false;
					waitTime = 0;
					timer = 0;

				}
			}
				
		} else if (!source.isPlaying) {
			// The int overload of Random.Range excludes its upper bound, so the index stays within
			// sounds, which must not be empty.
			source.clip = sounds [UnityEngine.Random.Range (0, sounds.Length)];
			source.Play ();
			hasBeenPlaying = true;
		}
	}
}
