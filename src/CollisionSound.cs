/*
 * Plays the drop sound on the first collision, then removes itself so later collisions stay
 * silent.
 */
using UnityEngine;

public class CollisionSound : MonoBehaviour {

	AudioClip dropSound;
		// Use this for initialization
	void Start () 
	{
			dropSound = Resources.Load ("_Sounds/sfx_drop") as AudioClip ;
			audio.clip = dropSound;
	}
	
	void OnCollisionEnter()
	{
			audio.Play();
			Destroy(gameObject.GetComponent("CollisionSound"));
	}
	void Update () 
	{
	
	}
}
