/*
 * Drags child blocks of this object with the mouse, mostly by pushing their Rigidbody toward the
 * cursor. Mouse down raycasts and keeps only hits that are children of this transform. Mouse up
 * stops the block and releases it, and in between OnMouseDrag runs each frame. Collision messages
 * on this object set overlap and reset timer. While overlap holds, the block is pushed; once
 * contact ends, it is pushed for one more second of dragging and then placed straight onto the
 * cursor.
 */
using UnityEngine;

public
class BlockDrag : MonoBehaviour
{
    bool isSelected;
    GameObject objectSelected;
    int index = 0;
    RaycastHit hit;
    Ray ray;
     Vector3 force = new Vector3 (0, 0, 0);
     Vector3 oldPosition = new Vector3 (0, 0, 0);
     Vector3 curScreenPoint = new Vector3 (0, 0, 0);
     Vector3 curPosition = new Vector3 (0, 0, 0);
     bool isDragging = false;
     float distance;
    public bool overlap=true;
    public float timer = 0;

    
    // Use this for initialization
    void Start ()
    {

    }
    
    // Update is called once per frame
    void Update ()
    {
        
        MouseControl ();
    }

    void MouseControl ()
    {
        if (Input.GetMouseButtonDown (0)) {
            // isDragging is set even when the raycast misses, but dragging also needs isSelected,
            // so a missed click moves nothing.
            isDragging = true;
            objectSelected = null;
            isSelected = false;
            ray = Camera.main.ScreenPointToRay (Input.mousePosition);
            if (Physics.Raycast (ray.origin, ray.direction, out hit, 200)) {
                print ("hit  " + hit.collider.gameObject.name);
                if (hit.collider.transform.IsChildOf (this.transform)) {
                    objectSelected = hit.collider.gameObject;
                }
                
            }
            if (objectSelected != null)
            {
                isSelected = true;
            }
        }
        if (Input.GetMouseButtonUp (0)) {
            isDragging = false;
            // Velocity is zeroed on release so the block does not keep the speed it had while
            // being pushed.
            if(isSelected)
                objectSelected.rigidbody.velocity = new Vector3 (0f,0,0);
            objectSelected = null;
            isSelected = false;
        }
        if (isDragging && isSelected == true) {
            OnMouseDrag ();
        }
    }
    
    void OnMouseMove ()
    {
        Vector3 mousePosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 targetPosition = Camera.main.ScreenToWorldPoint (mousePosition);
        targetPosition.z = 0;
        if (this.transform.childCount > 0)
            objectSelected.transform.position = targetPosition;
    }
    
    void OnClickAgain ()
    {
        objectSelected.AddComponent ("Rigidbody");
        objectSelected.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
        Tower.TowerBlocks.Add (objectSelected);
        objectSelected.transform.parent = null;
        isSelected = false;
        objectSelected = null;
    }

    void OnMouseDrag ()
    {
        print (overlap+"~~~~~~~~");
        
        curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
        curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint);
        curPosition.z = 0;
        
        if (overlap)
        {
            print ("use force 1");
            UseForce ();
        } else {

            // timer is reset only in OnCollisionEnter, so after one second of dragging out of
            // contact, later drags skip the force and place the block directly until it touches
            // something again.
            timer += Time.deltaTime;
            if(timer<1.0f){
                    UseForce();
            }
            else{
                
            objectSelected.transform.position = curPosition;
            }
        }
        
    }


    /// <summary>
    /// Force grows linearly with distance: normalized direction times 5 times distance, e.g. 4
    /// units away gives magnitude 20.
    /// </summary>
    void UseForce ()
    {
        // Only x and y are written, so the z of force stays 0 from its initializer and the push
        // stays in the plane.
        force.x = curPosition.x - objectSelected.transform.position.x;
        force.y = curPosition.y - objectSelected.transform.position.y;
        distance = force.magnitude;
        force.Normalize ();
        force = force * 5 * distance;
        // Within 2 units the push is dropped and velocity is zeroed, so the block halts near the
        // cursor; for example, 1.5 units away gives no force, while 3 units away gives magnitude
        // 15.
        if (distance < 2) {
            force = new Vector3 (0, 0, 0);
            objectSelected.rigidbody.velocity = new Vector3(0,0,0);
        }
        Debug.DrawRay (objectSelected.transform.position, force);
        objectSelected.rigidbody.AddForce (force);
    }

    void OnCollisionEnter ()
    {
        overlap = true;
        timer = 0;
    }
    void OnCollisionExit ()
    {
        overlap = false;
    }
}
