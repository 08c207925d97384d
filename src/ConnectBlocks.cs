/*
 * Glues this block to the tower blocks it rests on. Collision messages keep touchObjs as the list
 * of Tower.TowerBlocks members currently in contact. Each frame, DetectMovement compares the
 * position with the last frame's; after more than 1.5 seconds without any change, it adds one
 * FixedJoint per touching block.
 */
using UnityEngine;
using System.Collections.Generic;

public
class ConnectBlocks : MonoBehaviour
{
    float timer;
    float timer2;
    bool noMovement = false;
    Vector3 posOffset = new Vector3 (0, 0, 0);
    Vector3 oldPos = new Vector3 (0, 0, 0);
    List<GameObject> touchObjs = new List<GameObject> ();
    List<Vector3> touchPoints = new List<Vector3> ();
    Vector3 tempVector = new Vector3 (0, 0, 0);

    FixedJoint fixedJoint;

    float enterPoints;

    // Use this for initialization
    void Start ()
    {
        oldPos = transform.position;
    }
    
    // Update is called once per frame
    void Update ()
    {
        DetectMovement ();
    }

    void OnCollisionEnter (Collision col)
    {
        if (Tower.TowerBlocks.Contains (col.gameObject)) {
            touchObjs.Add (col.gameObject);
        }
    }
    void OnCollisionExit (Collision col)
    {
        if (Tower.TowerBlocks.Contains (col.gameObject)) {
            touchObjs.Remove (col.gameObject);
        }
    }

    void DetectMovement ()
    {
        if (noMovement == true)
            return;
        posOffset = transform.position - oldPos;
        oldPos = transform.position;
        // The comparison is exact, so any nonzero shift, however small, resets timer to 0 and
        // restarts the wait.
        if (posOffset.magnitude == 0) {
            timer += Time.deltaTime;
            // After 1.5 seconds of rest the joints are made once; noMovement then stops all further
            // checks.
            if (timer > 1.5f) {
                noMovement = true;
                timer = 0;
                for (int i = 0; i < touchObjs.Count; i++) {
                    print ("snap to " + touchObjs [i].name);
                    // Each contact gets its own joint; for example, resting on two blocks adds two
                    // FixedJoint components to this object.
                    fixedJoint = transform.gameObject.AddComponent ("FixedJoint") as FixedJoint;
                    fixedJoint.connectedBody = touchObjs [i].rigidbody;
                }
                touchPoints.Clear ();
            }
        } else {
            timer = 0;
        }
    }
}
