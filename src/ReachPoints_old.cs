/*
 * Runs the same goal or checkpoint trigger zone, but with one touchCount shared by "UFO", "Tower"
 * and "Blocks" colliders, which Update polls each frame to drop any charge once the zone empties.
 * OnTriggerStay grows the timer, flags chargeStart for the GUI label and sets chargeEnd when a
 * checkpoint completes. Animations play on the object found by the name "UFO", and after a goal
 * win Update plays a one-time takeoff.
 */
using UnityEngine;

public class ReachPoints_old : MonoBehaviour {
	public enum ReachType {Goal, CheckPoint};
	public ReachType reachType = ReachType.Goal;		// reach type  
													
	private Goal goal;									// goal script 
	private Drag drag;									// drag script
	private CheckPointList checkPointlist;				// check point counter
	
	// sound effect 
	public AudioClip sound;								
	public float soundVolume = 2.0f;
	
	// color switch
	public Material switchMaterial;

	// touch checking 
	private AudioSource source;
	private int touchCount;
	public bool touch;

	private bool chargeStart;
	private bool chargeEnd;
	private float timer;
	private float tempTimer;
	private bool done;

	void Start() {
		goal = GameObject.Find("Goal").GetComponent<Goal>();
		drag = GameObject.Find ("World").GetComponent<Drag>();
		if(GameObject.Find("CheckPointList")!=null) {
			checkPointlist = GameObject.Find("CheckPointList").GetComponent<CheckPointList>();
		}
	}
	
	/// <summary>
	/// Each frame with nothing inside, the timer and chargeEnd reset, and an empty goal zone plays
	/// hovering on the "UFO" object.
	/// </summary>
	void Update() {
		// touch is recomputed from touchCount every frame, overriding the true that OnTriggerStay
		// sets.
		if(touchCount == 0) {
			touch = false;
		} else {
			touch = true;
		}
		if(touch==false) {
			chargeEnd = false;
			timer = 0;
			if(reachType == ReachType.Goal) {
				GameObject.Find("UFO").animation.Play("hovering",PlayMode.StopAll);
			}
			if(reachType == ReachType.CheckPoint) {
				gameObject.particleEmitter.minSize = 1.0f;
				gameObject.particleEmitter.maxSize = 1.0f;
			}
		}
		
		// tempTimer runs only on a goal zone after the win; past 1.5 seconds the takeoff plays and
		// the Alien renderers are hidden, and done keeps this from repeating.
		if(goal.GetGoalStatus()==true && reachType==ReachType.Goal && !done) {
			tempTimer += Time.deltaTime;
			if(tempTimer>1.5f) {
				GameObject.Find("UFO").animation.Play("takeoff",PlayMode.StopAll);
				transform.FindChild("Alien").renderer.enabled=false;
				if(GameObject.Find("Alien_helmet")!=null) {
					GameObject.Find("Alien_helmet").renderer.enabled=false;
				}
				tempTimer = 0f;
				done=true;
			}
		}
	}
	
	void OnTriggerStay(Collider obj) {
		if(drag.isDragging==true) {
			print("dragging");
			timer=0;
			return;
		}
		touch = true;
		switch(reachType) {
		case ReachType.Goal:
			// Any other collider staying inside zeroes the timer on each step it is reported, so
			// it can hold back the goal's charge.
			if(obj.tag != "UFO") {
				timer=0;
				return;
			}
			
			if(obj.gameObject.GetComponent<UFOCollision>()!=null && !obj.gameObject.GetComponent<UFOCollision>().overlap) {
				print ("no overlap");
				timer=0;
				return;
			}
			
			Vector3 temp = obj.transform.rotation.eulerAngles;
			if(temp.z<300 && temp.z>90) {
				Debug.Log ("UFO wrong angle "+temp.z);
				timer=0;
				return;
			}
		
			// chargeStart is cleared on each step and set again only while the timer grows, so the
			// label in OnGUI follows active charging.
			chargeStart = false;
			
			if(goal.GetGoalStatus()==false && chargeEnd==false) {
				chargeStart = true;
				timer = timer + Time.deltaTime;
				GameObject.Find("UFO").animation.Play("rotating",PlayMode.StopAll);
			}
			
			if(timer>3) {
				if(checkPointlist != null) {
					checkPointlist.CountReachingPoints();
					if(checkPointlist.reachAllCheckPoints==false){				
						Debug.Log ("Didn't reach all check point!");
						timer=0;
						return;
					}
				}
				timer=0;
				goal.SetGoal(true);
				goal.PlayReachGoalEffect();
				// The happy animation plays only if this zone has an Animation with a default
				// clip.
				if(transform.animation && transform.animation.clip) {
					transform.animation.Play("happy",PlayMode.StopAll);
				}		
				PlaySound();
			}
			break;
		
		case ReachType.CheckPoint:
			if(obj.tag != "Tower") {
				timer=0;
				return;
			}
			chargeStart = false;
			if(goal.GetGoalStatus()==false && chargeEnd==false) {
				chargeStart = true;
				timer = timer + Time.deltaTime;
			}
			// After 1 second of tower contact, chargeEnd stops further charging and the emitter
			// grows from size 1 to 2; Update sets it back to 1 once touchCount reaches zero.
			if(timer>1) {
				chargeEnd = true;
				timer = 0;
				PlaySound();
				gameObject.particleEmitter.minSize = 2.0f;
				gameObject.particleEmitter.maxSize = 2.0f;
			}
			break;
		}
	}
	
	void OnGUI() {
		GUIStyle labelStyle = new GUIStyle();
		labelStyle.normal.textColor = Color.gray;

		if(chargeStart==true) {
			GUI.Label(new Rect (100,100,200,150), "Charging time :" +timer, labelStyle);
		}
	}
	
	void OnTriggerEnter(Collider col) {
		// Block is dragging 
		if(col.tag != "UFO" && col.tag != "Tower" && col.tag != "Blocks") {
			return;
		} 		

		touchCount++;
	}
	
	void OnTriggerExit(Collider col) {
		// Block is raising up
		 
		if(col.tag != "UFO" && col.tag != "Tower" && col.tag != "Blocks") {
			return;
		}

		touchCount--;
	}
	
	private void PlaySound() {
		if(sound) {
			AudioSource.PlayClipAtPoint(sound, Camera.main.transform.position, soundVolume);
		}
	}
}
