/*
 * Runs a trigger zone as either a goal, which wins after a "UFO"-tagged collider rests inside
 * overlapped and upright for over 3 seconds, or a checkpoint, charged by a "Tower"-tagged collider
 * resting inside for over 1 second. OnTriggerStay grows a shared timer. OnTriggerEnter and
 * OnTriggerExit count colliders, and when a count drops to zero they clear the timer and the
 * charged flag and restore the visuals. OnGUI shows the timer while charging.
 */
using UnityEngine;

public class ReachPoints : MonoBehaviour {
	public enum ReachType {Goal, CheckPoint};
	public ReachType reachType = ReachType.Goal;		// reach type  
													
	private Goal goal;									// goal script 
	private Drag drag;									// drag script
	private CheckPointList checkPointlist;				// check point counter
	private MyAnimationMrg animMrg;
	
	// sound effect 
	public AudioClip sound;								
	public float soundVolume = 2.0f;
	
	// color switch
	public Material switchMaterial;

	// touch checking 
	private AudioSource source;
	private int blockTouchCount;
	private bool blockTouch;
	private int ufoTouchCount;
	private bool ufoTouch;

	public bool charged;
	private float timer;

	void Start() {
		goal = GameObject.Find("Goal").GetComponent<Goal>();
		drag = GameObject.Find ("World").GetComponent<Drag>();
		if(GameObject.Find("CheckPointList")!=null) {
			checkPointlist = GameObject.Find("CheckPointList").GetComponent<CheckPointList>();
		}
		animMrg = GameObject.Find ("World").GetComponent<MyAnimationMrg>();
	}
	
	void Update() {
	
	}
	
	void OnTriggerStay(Collider obj) {
		// While anything is being dragged, each stay step zeroes the timer, so a charge only
		// counts from the moment dragging ends.
		if(drag.isDragging==true) {
			print("is dragging");
			timer=0;
			return;
		}
		 
		switch(reachType) {
		case ReachType.Goal:
			// Other colliders return here without touching the timer, so they neither help nor
			// reset the goal's charge.
			if(obj.tag != "UFO") {
				print ("not ufo");
				return;
			}
			ufoTouch = true;
			
			if(obj.gameObject.GetComponent<UFOCollision>()!=null && !obj.gameObject.GetComponent<UFOCollision>().overlap) {
				print ("no overlap");
				timer=0;
				return;
			}
			
			// Accepted z angles are 0 to 90 and 300 to 360: z = 45 or 310 passes, while z = 180
			// resets the timer.
			if(obj.transform.rotation.eulerAngles.z<300 && obj.transform.rotation.eulerAngles.z>90) {
				Debug.Log ("UFO wrong angle "+obj.transform.rotation.eulerAngles.z);
				timer=0;
				return;
			}
		
			
			// Charging stops once the goal is set or this zone is charged, so the timer no longer
			// grows after a win.
			if(goal.GetGoalStatus()==false && charged==false) {	
				timer = timer + Time.deltaTime;
				print ("time      "+timer);
				animMrg.UFOChargingAnim();
			}
			
			if(timer>3) {
				// With a CheckPointList present, winning also needs its reachAllCheckPoints flag,
				// read after CountReachingPoints runs; if it is false, the timer restarts from
				// zero and the full 3 seconds must pass again.
				if(checkPointlist != null) {
					checkPointlist.CountReachingPoints();
					if(checkPointlist.reachAllCheckPoints==false){				
						Debug.Log ("Didn't reach all check point!");
						timer=0;
						return;
					}
				}			
				print ("you win");
				timer=0;
				charged = true;
				goal.SetGoal(true);
				animMrg.WinningAnim();
				PlaySound();
			}
			break;
		
		case ReachType.CheckPoint:
			if(obj.tag != "Tower") {
				return;
			}
			blockTouch = true;
			if(goal.GetGoalStatus()==false && charged==false) {		
				timer = timer + Time.deltaTime;
			}
			if(timer>1) {
				timer = 0;
				charged = true;
				PlaySound();
				// Writes indices 0 to 4 of the colorAnimation array with one half-transparent
				// color and assigns the array back to the ParticleAnimator.
				ParticleAnimator animator = GetComponent<ParticleAnimator>();
				Color[] colors = animator.colorAnimation;
				colors[0] = new Color(255/255.0f, 235.0f/255, 4.0f/255, 0.5f);
				colors[1] = new Color(255/255.0f, 235.0f/255, 4.0f/255, 0.5f);
				colors[2] = new Color(255/255.0f, 235.0f/255, 4.0f/255, 0.5f);
				colors[3] = new Color(255/255.0f, 235.0f/255, 4.0f/255, 0.5f);
				colors[4] = new Color(255/255.0f, 235.0f/255, 4.0f/255, 0.5f);
				animator.colorAnimation = colors;
			}
			break;
		}
	}
	
	void OnGUI() {
		GUIStyle labelStyle = new GUIStyle();
		labelStyle.normal.textColor = Color.gray;

		if(charged==false && timer>0) { 
			GUI.Label(new Rect (100,100,200,150), "Charging time :" +timer, labelStyle);
		}
	}
	
	void OnTriggerEnter(Collider col) {
		// Block is dragging 
		if(col.tag == "Tower" || col.tag=="Blocks") 
			blockTouchCount++;

		if(col.tag == "UFO")
			ufoTouchCount++;
	}
	
	void OnTriggerExit(Collider col) {
		// Block is raising up
		if(col.tag == "Tower" || col.tag=="Blocks") 
			blockTouchCount--;
		if(col.tag == "UFO")				
			ufoTouchCount--;

		// blockTouchCount counts both "Tower" and "Blocks", so a checkpoint stays charged while
		// any such block remains inside.
		if(blockTouchCount == 0) {
			blockTouch = false;
		} else {
			blockTouch = true;
		}
		if(ufoTouchCount == 0) {
			ufoTouch = false;
		} else {
			ufoTouch = true;
		}

		// These resets run after every exit, not only tagged ones, so an empty checkpoint is reset
		// again whenever any collider leaves.
		if (blockTouch == false && reachType == ReachType.CheckPoint) {
			print ("no blocks touch to checkpoint! set timer to 0");
			timer=0;
			charged = false;
			gameObject.particleEmitter.minSize = 1.0f;
			gameObject.particleEmitter.maxSize = 1.0f;
			ParticleAnimator animator = GetComponent<ParticleAnimator>();
			Color[] colors = animator.colorAnimation;
			colors[0] = new Color(70/255.0f, 255/255.0f, 90.0f/255, 10/255.0f);
			colors[1] = new Color(68/255.0f, 242.0f/255, 221.0f/255, 180.0f/255);
			colors[2] = new Color(76.0f/255, 132.0f/255, 213.0f/255, 1);
			colors[3] = new Color(57.0f/255, 150.0f/255, 230.0f/255, 180.0f/255);
			colors[4] = new Color(140.0f/255, 38.0f/255, 255.0f/255, 10/255.0f);
			animator.colorAnimation = colors;
		}

		if(ufoTouch==false && reachType == ReachType.Goal) {
			timer=0;
			charged = false;
			animMrg.UFOIdleAnim();
		}
	}
	
	/// <summary>
	/// Plays the clip at the main camera's position, and does nothing when no clip is assigned.
	/// </summary>
	private void PlaySound() {
		if(sound) {
			AudioSource.PlayClipAtPoint(sound, Camera.main.transform.position, soundVolume);
		}
	}
}
