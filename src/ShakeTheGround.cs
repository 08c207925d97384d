/*
 * Pressing and releasing S starts a shake lasting shakeTime seconds. The shake jolts this object,
 * and optionally the main camera, by fixed offsets whose direction flips every 0.2 seconds, then
 * returns the object to where it started. Start builds the 0.2-second slot boundaries in timeList
 * once. While shaking, Update calls Shake each frame, which advances timer and lets each mover
 * find the slot timer falls in.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShakeTheGround : MonoBehaviour {

	public float shakeTime = 3f;
	public float horizonOffset = 0.3f;
	public float verticalOffset = 0.05f;
	/// <summary>
	/// Filled from the offsets in Start, so offsets changed after Start have no effect.
	/// </summary>
	private Vector3 horiVector = new Vector3(0f, 0f, 0f);
	private Vector3 vertVector = new Vector3(0f, 0f, 0f);
	public bool horizonalShake = true;
	public bool verticalShake = true;

	private float timer;
	private float times;
	private List<float> timeList = new List<float>();
	private Vector3 oldPos;
	/// <summary>
	/// Slot i uses entry i % 4, so the direction alternates +, -, +, - across consecutive slots.
	/// </summary>
	private string[] nextMove = new string[]{"+", "-", "+", "-"};

	private bool shake;

	//Earthquake Camera
	public bool earthquakeCamera = true;
	public float cameraX;
	public float cameraY = 0.1f;

	void Start () {
		timeList.Clear ();
		oldPos = transform.position;
		horiVector.x = horizonOffset;
		vertVector.y = verticalOffset;

		if (shakeTime > 0) {
			// With shakeTime 3 the boundaries run 0, 0.2, 0.4 and on up to about 2.8. If shakeTime
			// is not positive, times stays 0, the list is empty and nothing moves.
			times = shakeTime / 0.2f;
			print ("times " + times);
		}
		for (int i = 0; i < times; i ++) {
			timeList.Add (0.2f * i);
		}
	}

	void Update () {
			if (Input.GetKeyUp (KeyCode.S) && !shake) {
				shake = true;
				timer = 0f;
			}

			if(shake) {
				Shake ();
			}
			if (timer > shakeTime) {
				transform.position = oldPos;
				timer = 0f;
				shake = false;
			}
	}

	void Shake () {
		timer += Time.deltaTime;

		if (horizonalShake == true) {
			XMove (transform);
		}
		if (verticalShake == true) {
			YMove (transform);
		}
		if (earthquakeCamera == true) {
			moveCamera ();
		}
	}

	void XMove (Transform obj) {
		for (int i = 0; i < timeList.Count - 1; i ++) {
			// The offset is added on every frame inside a slot. Because the comparisons are
			// strict, a timer exactly on a boundary or past the last one moves nothing.
			if (timeList[i] < timer && timer < timeList[i + 1]) {
				var m = i % nextMove.Length;

				if (nextMove [m] == "+") {
					obj.position += horiVector;
				}
				if (nextMove [m] == "-") {
					obj.position -= horiVector;
				}
			}
		}
	}

	void YMove (Transform obj) {
		for (int i = 0; i < timeList.Count - 1; i ++) {
			if (timeList[i] < timer && timer < timeList[i + 1]) {
				var m = i % nextMove.Length;

				if (nextMove [m] == "+") {
					obj.position += vertVector;
				}
				if (nextMove [m] == "-") {
					obj.position -= vertVector;
				}
			}
		}
	}

	void moveCamera () {
		var mainCamera = GameObject.Find ("Main Camera").transform;
		for (int i = 0; i < timeList.Count - 1; i ++) {
			if (timeList[i] < timer && timer < timeList[i + 1]) {
				var m = i % nextMove.Length;

				if (nextMove [m] == "+") {
					mainCamera.position += new Vector3 (cameraX, cameraY, 0f);
				}
				if (nextMove [m] == "-") {
					mainCamera.position -= new Vector3 (cameraX, cameraY, 0f);
				}
			}
		}
		// The camera goes to a fixed point, not to its position before the shake.
		if (timer > shakeTime)
			mainCamera.position = new Vector3(0, 0, -20f);
	}
}
