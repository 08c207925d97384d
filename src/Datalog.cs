/*
 * Moves a named scene object between two stored poses on K key presses, and prints timestamps
 * around a two-second coroutine when it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Datalog : MonoBehaviour {
	private uint studentID;
	private double playTime;
	private double timer;
	private GameObject currObj;
	
	private string objectID = string.Empty;
	private Vector3 initiPos = new Vector3 (0,0,0);
	private Vector3 endPos = new Vector3 (0,0,0);
	private Quaternion initiRotation = Quaternion.identity;
	private Quaternion endRotation = new Quaternion (0,0,0,0);
	private Vector3 endVelocity= new Vector3 (0,0,0);
	private double initiTime=5;
	private double endTime=5;
	private double time=5;
	void Start () {
		
		objectID = "Cube001";
		endPos = new Vector3 (10, 10, 0);
		endRotation = new Quaternion (0, 0, 1, 0);
		print("Starting " + Time.time);

		/* wait 2 s */
		StartCoroutine(WaitAndPrint(2.0f));
		// This prints before the coroutine's message because StartCoroutine returns at the first
		// yield instead of waiting.
		print("Before WaitAndPrint Finishes " + Time.time);
		
	}
	IEnumerator WaitAndPrint(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		print("WaitAndPrint " + Time.time);		
	}
	void Update () {		
		
		if (Input.GetKeyDown ("k")) {
			Replay();
		}
		
	}
	
	private void Replay(){
		currObj = GameObject.Find (objectID);
		Debug.Log (currObj);
		currObj.transform.position = initiPos;
		currObj.transform.rotation = initiRotation;
		// The timer gains one frame's deltaTime per key press. With time at 5 and 0.02 s frames,
		// about 250 presses pass before the end pose is applied.
		timer+=Time.deltaTime;
		
		Debug.Log (timer);
		if (timer>time) {
			currObj.transform.position = endPos;
			currObj.transform.rotation = endRotation;
		}
		
	}
	public void LogData(){
		
	}
}
