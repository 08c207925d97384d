/*
 * Draws the level's buttons on each GUI pass: Restart reloads the current level, Back opens the
 * level menu, and once Goal reports the flag reached, dragging on World is turned off and Next
 * Level appears.
 */
using UnityEngine;

public class GameMaster : MonoBehaviour {

	public GUISkin mySkin;
	private Rect _backRect;
	private Rect _resetRect;
	private Rect _continueRect;
	private Goal goalRef;
	private string lname = "Level02";
	// Use this for initialization
	void Start () {
		goalRef = GameObject.Find("Goal").GetComponent<Goal>();
		// Positions are in twelfths of the screen: Back and Restart fill the bottom-right corner,
		// and Next Level spans 5/12 to 7/12 along the bottom.
		_backRect = new Rect(Screen.width*11/12,Screen.height*11/12,Screen.width/12,Screen.height/12);
		_resetRect = new Rect(Screen.width*10/12,Screen.height*11/12,Screen.width/12,Screen.height/12);
		_continueRect = new Rect(Screen.width*5/12,Screen.height*11/12,Screen.width/6,Screen.height/12);
	}
	void OnGUI () {
		GUI.skin = mySkin;
		// if player reach the flag
		if(goalRef.GetGoalStatus()){
			Debug.Log("Level Finished, disable drag");
			GameObject.Find("World").GetComponent<Drag>().enabled = false;
			if (GUI.Button(_continueRect, "Next Level")){
				// On the last level in build order, the button does nothing.
				if(Application.loadedLevel+1 >= Application.levelCount){
					return;
				}
				Application.LoadLevel(Application.loadedLevel+1);
			}
		}
		// Restart game
		if (GUI.Button(_resetRect, "Restart")){
			audio.Play();
			Reset();
		}
		
		// Back to level page
		if (GUI.Button(_backRect, "Back")){
			audio.Play();
			Application.LoadLevel("Menu_levels");
		}
	}
	
	public void Reset(){
		Application.LoadLevel(Application.loadedLevelName);
	}
}
