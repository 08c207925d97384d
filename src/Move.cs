/*
 * Makes its object follow the mouse in the z=0 plane and rotate with the horizontal axis. A left
 * click over the inventory area returns the in-use item to the inventory and destroys the object;
 * a click elsewhere adds it to the tower, gives it physics and removes this component.
 */
using UnityEngine;

public class Move : MonoBehaviour {

	private int i;
	private int rotateSpeed = 100;
	bool Drop;
	Vector3 screenPos;
	Vector3 worldPos;

	// Use this for initialization
	void Start () {
		Drop = false;
		// The collider stays off while the block is held, so it collides with nothing before the
		// drop.
		gameObject.collider.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		screenPos = Input.mousePosition;
		worldPos = Camera.main.ScreenToWorldPoint(screenPos);
		transform.position = new Vector3 (worldPos.x, worldPos.y, 0);
		transform.Rotate (Vector3.forward,
		                  Input.GetAxis ("Horizontal") * rotateSpeed * Time.deltaTime, Space.World);

		if(Input.GetMouseButton(0)){
			// This zone matches MyGUIrev's inventory window size; mouse y counts from the bottom,
			// so it is flipped.
			if(screenPos.x < Screen.width/10f + Screen.width/100f*2f && Screen.height - screenPos.y < Screen.height/8f*4f + Screen.width/100f*2f) {
				PlayerCharacter.Inventory.Add(PlayerCharacter.InUse);
				PlayerCharacter.InUse = null;
				Destroy(gameObject);
			} else {
				Drop = true;
				Tower.TowerBlocks.Add(gameObject);
				gameObject.tag = "Tower";
			}
		}
		//Drop block at current position
		if (Drop) {
			PlayerCharacter.InUse = null;
			if (gameObject.GetComponent ("Rigidbody")==null) {
					gameObject.AddComponent ("Rigidbody");
	
			}
			if(gameObject.GetComponent ("AudioSource")==null){
				gameObject.AddComponent ("AudioSource");
			}
			if(gameObject.GetComponent ("CollisionSound")==null){
				gameObject.AddComponent ("CollisionSound");
			}
			gameObject.collider.enabled = true;
			// These constraints keep the dropped block moving only in the 2D plane.
			gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
			Destroy(gameObject.GetComponent("Move"));
		}
		
	}
}
