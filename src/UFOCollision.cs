/*
 * Stops the UFO's animation when it tilts too far, tracks whether it is touching something, and
 * plays a sound at the camera on each new contact.
 */
using UnityEngine;

public class UFOCollision : MonoBehaviour {

	public bool overlap;
	public AudioClip sound;
	public float soundVolume = 2f;

	// Update is called once per frame
	void Update () {

		// Euler z is read in 0 to 360, so this catches tilts past 92 degrees one way or past 60
		// the other.
		if (transform.rotation.eulerAngles.z<300 &&
			transform.rotation.eulerAngles.z>92) {
			Debug.Log("UFO wrong angle "+transform.rotation.eulerAngles.z);
			transform.animation.Stop ();
				
		}
	}

	void OnCollisionEnter() {
		overlap = true;
		PlaySound();
	}
	void OnCollisionExit() {
		overlap = false;
	}

	void PlaySound() {
		if (sound)
			AudioSource.PlayClipAtPoint(sound, Camera.main.transform.position, soundVolume);	
	}
}
