using UnityEngine;

public class BlockCollision : MonoBehaviour {

	public AudioClip collisionSound;	
	public bool playSound=true;	
	// Use this for initialization
	void Start () {		
	}
	
	// Update is called once per frame
	void Update () { 		
	}		

	//Indicate sound
	void OnCollisionEnter(Collision collision) {
		if(playSound && gameObject.GetComponent("AudioSource")!=null)
		{
			audio.clip = collisionSound;
			audio.volume = 50f;
			audio.Play();
			// Cleared after the first play, so only the first contact makes a sound.
			playSound=false;
		}
	}
		
}
