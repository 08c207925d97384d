/*
 * Turns the object about z from input: a right click snaps it to the quarter turn below its
 * current angle, and held arrow keys turn it smoothly.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
	public int rotateSpeed=100;		// rotation speed of object 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(1)) {
			// The angle is rounded first, so z = 359.6 becomes 360 and snaps to 270, as does
			// exactly 0, while z = 100 snaps to 90.
			int z =Mathf.RoundToInt(gameObject.transform.rotation.eulerAngles.z);
			
			if(z>0 && z<=90) {
				gameObject.transform.eulerAngles = new Vector3(0,0,0);
			} else if(z>90 && z<=180) {
				gameObject.transform.eulerAngles = new Vector3(0,0,90);
			} else if(z>180 && z<=270) {
				gameObject.transform.eulerAngles = new Vector3(0,0,180);
				print ("to 180");
			} else if((z>270 && z<=360) || z==0) {
				gameObject.transform.eulerAngles = new Vector3(0,0,270);
			}
		}

		if(Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow)) {
			gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | 
												RigidbodyConstraints.FreezeRotationY | 
												RigidbodyConstraints.FreezePositionZ;
			// With rotateSpeed 100, full axis input and a 0.02 s frame, this turns 2 degrees about
			// -z.
			gameObject.transform.Rotate(-Vector3.forward * Input.GetAxis("Horizontal") * rotateSpeed*Time.deltaTime);
		}
		// Every frame ends with z rotation frozen again, so physics never spins the object about z
		// between frames.
		gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | 
												RigidbodyConstraints.FreezeRotationY | 
												RigidbodyConstraints.FreezeRotationZ |
												RigidbodyConstraints.FreezePositionZ;
	}
}
