/*
 * Enables the particle emitter and moves the object one step along x at height 14, bouncing
 * between -80 and 73.
 */
using UnityEngine;

public class PlayParticleEffect : MonoBehaviour {

	float tempx;
	bool right = true;
	float speed = 50f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Play(){
		GetComponent<ParticleEmitter>().enabled = true;

		// A position out of range is clamped and the direction reversed. Each step is speed times
		// frame time, so 50 at 0.02 s moves 1 unit.
		if (transform.position.x < -80) {
			transform.position = new Vector3(-80, 14, 0);
			right = true;
		}
		else if(transform.position.x > 73) {
			transform.position = new Vector3(73, 14, 0);
			right = false;
		}

		tempx = transform.position.x;

		if (right) {
			tempx = tempx + Time.deltaTime * speed;
			transform.position = new Vector3(tempx, 14, 0);
		} else {
			tempx = tempx - Time.deltaTime * speed;
			transform.position = new Vector3(tempx, 14, 0);
		}
	}
}
