using UnityEngine;
using System.Collections;
public class Drag : MonoBehaviour {
	
	// inventory to do change number if player drop or pick up bricks
	public NewInventory newInv;
	
	// collecting data
	public bool DataCollection = false;
	
	// audio for blocks
	public AudioClip clickSound;
	
	public AudioClip releaseSound;
		
	private float lightMass = 1f;
	
	// rotate speed
	private int rotateSpeed = 100;
	
	// spring stiffness
	float spring = 10f;
	
	// how obvious the element shake when drag
	float damper = 5f;
	
	// jump
	float drag = 10f;
	
	// rotation
	float angularDrag = 5f;
	
	// datum distance of dragging position
	float distance = 0.2f;

	
	// becomes true if player was dragging an element
	// used for spawning objects
	public bool isDragging;
	
	// mass before dragging element
	private float heavyMass;
	
	// if true then the source and the mouse position will be
	// placed at its center of mass.
	private bool attachToCenterOfMass = false;
	
	private SpringJoint springJoint;

	
	void Start()
	{
		
	}
	void Update()
	{
		// Make sure the user pressed the mouse down
		if (!Input.GetMouseButtonDown (0))	return;
		
		
		// ray from camera though mouse
		var mainCamera = Camera.main;
		var ray = mainCamera.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		
		// ray hit object under mouse
		if (!Physics.Raycast(ray, out hit, 100))
			return;

		// the object cannot be dragged
		if (!hit.rigidbody)
		{
			print ("no hit");
			// We need to actually hit an object
			return;
		}
		// Only these tags can be picked up. Any other rigidbody is ignored.
		if (!(hit.transform.tag=="Blocks"||hit.transform.tag=="UFO"||hit.transform.tag=="Tower") ){
			return;
		}
		
		isDragging = true;
		if (DataCollection) {
		}	
		
		// Puts the piece on the z=0 plane before the spring takes hold.
		hit.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y,0);
		
		// hit is rigibody
		hit.rigidbody.isKinematic = false;
		
		// change number of bricks in inventory
		if(hit.rigidbody.gameObject.tag == "Blocks"){
		// Picking up a Blocks piece takes it out of the inventory. Tower pieces are already
		// placed, so the count is untouched.
		newInv.ChangeNumber(hit.rigidbody.gameObject,true,hit.rigidbody.gameObject.tag);
		}
		
		// get the mass of hit rigidbody
		heavyMass = hit.rigidbody.mass;		
		//make it lighter when dragging rigidbody
		hit.rigidbody.mass = lightMass;
		
		//add audio and play click sound
		if(hit.rigidbody.gameObject.GetComponent("AudioSource") == null){
		hit.rigidbody.gameObject.AddComponent("AudioSource");
		}
		hit.rigidbody.gameObject.audio.clip = clickSound;
		hit.rigidbody.gameObject.audio.Play();
		
		//if hit object has blockcollision script then set 
		//block.playsound == true
		// so it could play the appropriate sound when collides with other object
		if(hit.rigidbody.gameObject.GetComponent("BlockCollision") != null){
			BlockCollision block = hit.rigidbody.gameObject.GetComponent("BlockCollision") as BlockCollision;
			block.playSound = true;
		}
		
		// if the hit object does not have rotate script then add it
		// this is for rotation when dragging
		if(hit.rigidbody.gameObject.GetComponent("Rotate") == null){
		hit.rigidbody.gameObject.AddComponent("Rotate");
		}
		
		// The "rigidbody dragger" is used to drag the object around
		// It's a rigidbody that is connected to the object through a spring joint
		// We create it on the fly first time an object is dragged and attach a
		// constant force and a spring joint to it.
		if (!springJoint) {
			// Built once and reused for every drag. It is kinematic so it goes exactly where the
			// mouse puts it.
			GameObject go = new GameObject("Rigidbody dragger");
			Rigidbody body = go.AddComponent<Rigidbody>();
			springJoint = go.AddComponent<SpringJoint>();
			body.isKinematic = true;
		}		
		
		// Starts at the grabbed object so the spring begins with no pull.
		springJoint.transform.position = hit.transform.position;
		if (attachToCenterOfMass) {
			Vector3 anchor = transform.TransformDirection (hit.rigidbody.centerOfMass) + hit.rigidbody.transform.position;
			anchor = springJoint.transform.InverseTransformPoint (anchor);
			springJoint.anchor = anchor;
		} else {
			springJoint.anchor = Vector3.zero;
		}
		
		// put the damper and stiffness into springJoint
		springJoint.spring = spring;
		springJoint.damper = damper;
		springJoint.maxDistance = distance;
		
		springJoint.connectedBody = hit.rigidbody;
		// Keeps the drag point at the same distance from the camera as the click.
		StartCoroutine ("DragObject", hit.distance);	
	
	
	}
	IEnumerator DragObject(float distance){
		
		// Saved so release can restore them. heavyMass is a single field, so this assumes one drag
		// at a time.
		var oldDrag = springJoint.connectedBody.drag;
		var oldAngularDrag = springJoint.connectedBody.angularDrag;
		springJoint.connectedBody.drag = drag;
		springJoint.connectedBody.angularDrag = angularDrag;
		// This overrides the damper set in Update for the whole drag.
		springJoint.damper = 0;
		springJoint.axis = Vector3.zero;
		
		while (Input.GetMouseButton(0)) {
			var ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			springJoint.transform.position = ray.GetPoint(distance);
			
			yield return null;
		}
		
		
		// The body may have been destroyed while it was held.
		if (springJoint.connectedBody){

			if (DataCollection) {

			}
			
				bool drop = true;
				//play release sound

				springJoint.connectedBody.gameObject.audio.clip = releaseSound;
				springJoint.connectedBody.gameObject.audio.Play();
				
				Vector3 pos = Input.mousePosition;
				
				// A release in the top-left region returns the piece. Screen y grows upward. On a
				// 1000x500 screen that means x < 800 and y > 400.
				if((pos.x < Screen.width * 4/5) && (pos.y > Screen.height * 4/5))
				{
					// UFO pieces cannot be stored, so they fall through to the normal drop.
					if(springJoint.connectedBody.tag == "Blocks" || springJoint.connectedBody.tag == "Tower"){
						drop = false;
						springJoint.connectedBody.drag = oldDrag;
						springJoint.connectedBody.angularDrag = oldAngularDrag;
						springJoint.connectedBody.mass = heavyMass;
						// make inventory plus one if players drop bricks into inventory
						newInv.ChangeNumber(springJoint.connectedBody.gameObject,drop,springJoint.connectedBody.gameObject.tag);
						Destroy(springJoint.connectedBody.gameObject.GetComponent("Rotate"));
						
						
						// Clearing connectedBody here means the drop branch below leaves this
						// piece alone.
						springJoint.connectedBody = null;
						isDragging = false;
					}
				}
				
				if(drop){
					isDragging = false;
					springJoint.connectedBody.mass = heavyMass;
					springJoint.connectedBody.drag = oldDrag;
					springJoint.connectedBody.angularDrag = oldAngularDrag;
					// Placed pieces keep a fixed rotation and stay on the z=0 plane.
					springJoint.connectedBody.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
					
					Destroy(springJoint.connectedBody.gameObject.GetComponent("Rotate"));
					//if object has been dragged then put its tag into tower
					if(springJoint.connectedBody.gameObject.tag != "UFO"){  
						// Any dropped piece except a UFO becomes a Tower piece, so a later pick-up
						// does not change the inventory.
						springJoint.connectedBody.gameObject.tag = "Tower"; 
						}	
					
					
					springJoint.connectedBody = null;
				}
				
			
			
		
			
		}
	}

}
