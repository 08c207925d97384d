/*
 * Each frame, computes the mass-weighted average of the world centers of mass of the objects in
 * Tower.TowerBlocks and moves a sphere marker there, hiding the marker while the list is empty.
 */
using UnityEngine;

public class CenterOfMass : MonoBehaviour {
	
    Vector3 MassCenter;

    float SumOfMass;

    GameObject indicator;

    // Use this for initialization
    void Start () {

        indicator = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        indicator.active = false;
        // Disable the collider of indicator (important!!)
        indicator.collider.enabled = false;
    }
	
	// Update is called once per frame
	void Update () {
        MassCenter = Vector3.zero;

        SumOfMass = 0f;

        if (Tower.TowerBlocks.Count > 0)
        {

            indicator.active = true;

            foreach (GameObject item in Tower.TowerBlocks)
            {

                MassCenter = MassCenter + item.rigidbody.worldCenterOfMass * item.rigidbody.mass;

                SumOfMass = SumOfMass + item.rigidbody.mass;
            }

            // Example: masses 1 at y=0 and 3 at y=4 give (0 + 12) / 4, so the marker sits at y=3.
            MassCenter = MassCenter / SumOfMass;

            indicator.transform.position = MassCenter;


        }
        else
        {
            indicator.active = false;
        }

	}
}
