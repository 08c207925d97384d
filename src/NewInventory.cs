/*
 * Keeps stock counts for item types held in parallel arrays of count, prefab and spawn point.
 * Start creates that many kinematic copies at each spawn point. ChangeNumber adjusts a count when
 * an object is dropped or returned, and OnGUI prints each count above its spawn point.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewInventory : MonoBehaviour {

	private const int INVENTORY_WINDOW_ID = 0;

	public int[] numberOfItems;
	public GameObject[]typeOfItems;
	public Vector3[]spawnPositions;
	
	private List<GameObject>[]itemsOnMenu;

	private bool attachToCenterOfMass=false;
	SpringJoint springJoint;
	public GUIStyle myStyle;

	private Rect _inventoryWindowRect;

	private float spring=50.0f;
	private float damper=5.0f;
	private float drag=10.0f;
	private float angularDrag=5.0f;
	private float distance=0.2f;
	private float counterIconSize;
	private Vector3 screenPos;

	// Use this for initialization
	void Start () {
		itemsOnMenu = new List<GameObject>[typeOfItems.GetLength(0)];

		for(uint i=0;i<typeOfItems.GetLength(0);i++) {			
			itemsOnMenu[i]=new List<GameObject>();
			for(uint j=0;j<numberOfItems[i];j++) {	
				GameObject go =(GameObject)Instantiate(typeOfItems[i],
				                        spawnPositions[i],
				                        Quaternion.identity);
				go.rigidbody.isKinematic=true;
				// Pads the one-based index to two digits, so a prefab named Block gives Block01 to
				// Block09, then Block10.
				if(j<9) 
					go.name=typeOfItems[i].name+"0"+(j+1);
				else
					go.name=typeOfItems[i].name+(j+1);
				itemsOnMenu[i].Add(go);
			}
		}

		_inventoryWindowRect = new Rect (Screen.width / 100, Screen.height / 100, Screen.width *4/5, Screen.height*1/5);
		//icon and number.
		counterIconSize = Screen.width / 20;
			
	}


	// Update is called once per frame
	void Update () {

	}
		
	public void ChangeNumber(GameObject go, bool drop, string tag) {


		for (uint i = 0; i < typeOfItems.GetLength(0); i++) {
			// Matching is by substring, so the first type whose name appears in the object's name
			// is the one updated.
			if(go.name.Contains(typeOfItems[i].name)){
				if (drop) {
					// At zero nothing changes, and the search goes on to later types.
					if(numberOfItems[i]>0)
					{
						numberOfItems[i]--;
						break;
					}
				}
				else{
					go.transform.position=spawnPositions[i];
					go.transform.rotation=Quaternion.identity;
					go.rigidbody.isKinematic = true;
					
					//not the elegant way but ok
					if(go.tag=="Tower") {
						go.tag="Blocks";
					}						
					numberOfItems[i]++;
					break;
				}
			}
		}
	}
	

	void OnGUI() {
		
		//take from spawn position rather than GUI position.
		for (uint i=0;i<numberOfItems.GetLength(0);i++){
			screenPos=Camera.main.WorldToScreenPoint(spawnPositions[i]);
			// Only x follows the spawn point. counterIconSize is a twentieth of the screen width,
			// so on a 1000 pixel screen a 50 pixel label is centred on it.
			GUI.Label(new Rect(screenPos.x-counterIconSize/2, Screen.height/9,counterIconSize,counterIconSize), 
			          numberOfItems[i].ToString(),myStyle);		
		}	
	}


}
