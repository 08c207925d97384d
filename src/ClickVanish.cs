/*
 * Turns a clicked tower block back into a free block. A left-click raycast of 200 units picks a
 * hit tagged "Tower" and disables its collider. On that frame and on each later frame until the
 * next click, OnMouseMove retags the block "Blocks", removes it from Tower.TowerBlocks, makes sure
 * it has a Move component, and destroys its Rigidbody and its ClickVanish component.
 */
using UnityEngine;

public
class ClickVanish : MonoBehaviour
{
    bool isSelected;
    GameObject objectSelected;
    RaycastHit hit, hit2;
    Ray ray, ray2;
    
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
            objectSelected = null;
            isSelected = false;
            ray = Camera.main.ScreenPointToRay (Input.mousePosition);
            if (Physics.Raycast (ray.origin, ray.direction, out hit, 200)) {
                if(hit.collider.gameObject.tag=="Tower")
                {
               objectSelected = hit.collider.gameObject;
                objectSelected.collider.enabled = false;
                }
            }
            if (objectSelected != null)
            {
                isSelected = true;
            }
        }
        if (isSelected == true) {
            OnMouseMove ();
        }
    }
    
    
    void OnMouseMove ()
    {
       
        objectSelected.tag = "Blocks";
        Tower.TowerBlocks.Remove (objectSelected);
        // The check keeps the repeated per-frame calls from stacking more than one Move component
        // on the block.
        if(objectSelected.GetComponent("Move")==null)
            objectSelected.AddComponent("Move");
        Destroy(objectSelected.GetComponent("Rigidbody"));
        Destroy(objectSelected.GetComponent("ClickVanish"));
    }
}
