/*
 * On Awake, sets the Background_Music object's audio clip to NewMusic and starts playing it.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
 	public AudioClip NewMusic;
	
	void Awake()
	{
		GameObject Music = GameObject.Find("Background_Music");
		Music.audio.clip = NewMusic;
		Music.audio.Play();
	}
	
	void Start () {
	
	}
	
	void Update () {
		
	}
}
