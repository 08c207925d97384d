using UnityEngine;

public class Goal : MonoBehaviour {
	// become true when reach the goal flag
	private bool reachGoal;
	
	// flag texture
	public Texture texture;
	
	/// <summary>
	/// This is the only writer of reachGoal. GameMaster polls it on every GUI pass.
	/// </summary>
	public void SetGoal(bool goalStatus){
		reachGoal = goalStatus;
	}
	public bool GetGoalStatus(){
		return reachGoal;
	}
	
	public void PlayReachGoalEffect(){
		
	}
}
