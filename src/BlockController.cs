/*
 * Lets the player carry blocks with the mouse on the z = 0 plane. Each left click either picks a
 * block under the cursor or, if one is already held, drops it; while a block is held, it follows
 * the cursor every frame. Picking a block from Tower.TowerBlocks strips its physics and parents it
 * to this object. Dropping restores a constrained Rigidbody, re-adds the block to
 * Tower.TowerBlocks and unparents it. isSelected and objectSelected carry the held block between
 * frames, so a drop always comes before the next pick.
 */
using UnityEngine;

public
class BlockController : MonoBehaviour
{
    bool isSelected;
    GameObject objectSelected;
    int index = 0;
    RaycastHit hit, hit2;
    Ray ray, ray2;
    public bool overlap;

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
            // A click while holding only drops the block; no raycast is made, so picking the next
            // block takes one more click.
            if (isSelected == true) {
                OnClickAgain ();
            } else {
                objectSelected = null;
                isSelected = false;
                ray = Camera.main.ScreenPointToRay (Input.mousePosition);
                // The ray reaches 200 world units; a miss, or a hit that passes neither test
                // below, leaves objectSelected null and nothing is picked.
                if (Physics.Raycast (ray.origin, ray.direction, out hit, 200)) {
                    print ("hit  " + hit.collider.gameObject.name);
                    // A block already under this transform is taken as it is, without touching its
                    // physics or the tower list.
                    if (hit.collider.transform.IsChildOf (this.transform)) {
                        objectSelected = hit.collider.gameObject;
                    }
                    else if (Tower.TowerBlocks.Contains (hit.collider.gameObject) && hit.collider.gameObject.tag == "StarBlocks")
                    {
                        objectSelected = hit.collider.gameObject;
                        print ("here  " + objectSelected.GetComponent<Rigidbody> ());
                        // The Rigidbody is destroyed and the collider disabled so the carried
                        // block is neither moved by physics nor collides while it follows the
                        // cursor.
                        Destroy (objectSelected.GetComponent<Rigidbody> ());
                        objectSelected.collider.enabled = false;
                        objectSelected.transform.parent = this.transform;
                        Tower.TowerBlocks.Remove (objectSelected);
                    }
                }
                if (objectSelected != null)
                {
                    isSelected = true;
                }
            }
        }
        if (isSelected == true) {
            OnMouseMove ();
        }
    }

    void OnMouseMove ()
    {
        Vector3 mousePosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 targetPosition = Camera.main.ScreenToWorldPoint (mousePosition);
        // The world point's z is forced to 0, keeping the carried block in the same plane that the
        // drop constraints later hold it to.
        targetPosition.z = 0;
        objectSelected.transform.position = targetPosition;
    }

    void OnClickAgain ()
    {
        objectSelected.AddComponent ("Rigidbody");
        objectSelected.collider.enabled = true;
        // Freezing z position and x/y rotation leaves the dropped block free to move in x and y
        // and to turn only about z.
        objectSelected.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
        Tower.TowerBlocks.Add (objectSelected);
        objectSelected.transform.parent = null;
        isSelected = false;
        objectSelected = null;
    }
    //keybord
    void KeyboardControl ()
    {

        if (index < this.transform.childCount) {
            this.transform.GetChild (index).transform.gameObject.renderer.material.SetColor ("_Color", Color.red);
        } else if (this.transform.childCount > 0) {
            index = 0;
            this.transform.GetChild (index).transform.gameObject.renderer.material.SetColor ("_Color", Color.red);
        }

        if (Input.GetKeyUp (".")) {
            this.transform.GetChild (index).transform.gameObject.renderer.material.SetColor ("_Color", Color.white);
            if (index < this.transform.childCount - 1)
                index++;
            else
                index = 0;
            this.transform.GetChild (index).transform.gameObject.renderer.material.SetColor ("_Color", Color.red);
        }
        if (Input.GetKeyUp (",")) {
        }
        if (Input.GetKeyUp ("v") && index < this.transform.childCount) {
            isSelected = true;
            this.transform.GetChild (index).transform.gameObject.renderer.material.SetColor ("_Color", Color.grey);
            this.transform.GetChild (index).parent = GameObject.Find ("Controller").transform;

        }
    }
}
