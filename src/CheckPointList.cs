/*
 * Counts the child objects whose ReachPoints component is charged and sets a flag when that count
 * equals the child total recorded at Start.
 */
using UnityEngine;

public class CheckPointList : MonoBehaviour {
	public int numberOfCheckPoints;
	public bool reachAllCheckPoints;

	private int reachPointCount;
	// Use this for initialization
	void Start () {
		numberOfCheckPoints = transform.childCount;
		print (numberOfCheckPoints);
	}

	public void CountReachingPoints () {
		// Reset on each call so repeated checks recount from zero instead of accumulating.
		reachPointCount = 0;
		foreach (Transform child in transform) {
			if(child.GetComponent<ReachPoints>().charged){
				reachPointCount ++;
			}
			if(child.GetComponent<ReachPoints>().charged == false){
				Debug.Log("You miss " + child.name);
			}
		}
		if(reachPointCount == numberOfCheckPoints){
			reachAllCheckPoints = true;
		}else{
			reachAllCheckPoints = false;
		}
	}

	public bool ReachAllCheckPoints(){
	return reachAllCheckPoints;
	}

}
