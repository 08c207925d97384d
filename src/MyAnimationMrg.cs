/*
 * Plays alien and UFO animations on objects found by name in Start. The charging and idle clips
 * replace whatever the UFO is playing. The win sequence plays the alien's clip, waits, launches
 * the UFO and hides the alien.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MyAnimationMrg : MonoBehaviour {
	//is on UFO
	private GameObject alien;
	private GameObject ufo;

	// Use this for initialization
	void Start () {
		alien = GameObject.Find ("Goal").transform.FindChild("Alien").gameObject;
		ufo = GameObject.Find("UFO");
	}

	// Update is called once per frame
	void Update () {

	}

	public void WinningAnim() {
		StartCoroutine(WaitAndDo(1.5f));
	}
	public void UFOChargingAnim() {
		ufo.animation.Play ("rotating",
		                    PlayMode.StopAll);
	}
	public void UFOIdleAnim() {
		ufo.animation.Play ("hovering",
		                    PlayMode.StopAll);

	}
	
	IEnumerator WaitAndDo(float waitTime) {

		alien.animation.Play ("happy",
		                      PlayMode.StopAll);
		yield return new WaitForSeconds(waitTime);
		ufo.animation.Play ("takeoff",
		                    PlayMode.StopAll);

		// Hides the child named Alien under the found alien object, then hides the helmet only if
		// one exists in the scene.
		alien.transform.FindChild("Alien").renderer.enabled=false;
		if(GameObject.Find ("Alien_helmet")!= null) {
			GameObject.Find ("Alien_helmet").renderer.enabled=false;
		}

	}
}
