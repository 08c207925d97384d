/*
 * Keeps a counted stock of item types. Start spawns one menu copy of each prefab at its spawn
 * position, and the window shows each count. ChangeNumber finds the prefab by the "(Clone)" name
 * that Instantiate gives copies. On a drop it decrements a positive count and respawns a menu copy
 * if stock remains. Otherwise it always respawns a copy and raises the count only when the tag is
 * "Tower".
 */
using UnityEngine;

public class NewInventory_old : MonoBehaviour {
	private const int INVENTORY_WINDOW_ID = 0;
	public GUISkin mySkin;
	public int[] numberOfItems;
	public GameObject[] typeOfItems;
	public Vector3[] spawnPositions;

	GameObject[] itemsOnMenu;
	bool attachToCenterOfMass = false;
	SpringJoint springJoint;
	public Rect _inventoryWindowRect;

	float spring = 50.0f;
	float damper = 5.0f;
	float drag = 10.0f;
	float angularDrag = 5.0f;
	float distance = 0.2f;

	// Use this for initialization
	void Start () {
		// spawnPositions must have at least as many entries as typeOfItems, since they share an
		// index.
		itemsOnMenu = new GameObject[typeOfItems.GetLength(0)];
		for (uint i=0; i<typeOfItems.GetLength(0); i++) {
			itemsOnMenu[i] = Instantiate(typeOfItems[i], spawnPositions[i], Quaternion.identity) as GameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void ChangeNumber(GameObject go, bool drop, string tag){
		uint changeIndex = 0;
		if (drop) {
			for (uint i=0; i<typeOfItems.GetLength(0); i++){
				if (go.name.Equals(typeOfItems[i].name+"(Clone)")) {
					changeIndex = i;
					if (numberOfItems[changeIndex] > 0) {
						//spawn new object on menu
						if(numberOfItems[changeIndex] > 1) {
							itemsOnMenu[changeIndex] = Instantiate(typeOfItems[changeIndex], spawnPositions[changeIndex], Quaternion.identity) as GameObject;
						}
						--numberOfItems[changeIndex];
						break;
					}
				} 
			}
		} else {
			for (uint i=0; i<typeOfItems.GetLength(0); i++){
				if (go.name.Equals(typeOfItems[i].name+"(Clone)")) {
					changeIndex = i;
					itemsOnMenu[changeIndex] = Instantiate(typeOfItems[changeIndex], spawnPositions[changeIndex], Quaternion.identity) as GameObject;
					if (tag == "Tower") {
						++numberOfItems[changeIndex];
					}
				}
			}
		}
	}
	void OnGUI () {
		//If you don't include this line, it'll use the default skin. We don't want that, do we?
		GUI.skin = mySkin;

		_inventoryWindowRect = GUI.Window(INVENTORY_WINDOW_ID, _inventoryWindowRect, InventoryWindow, "Inventory Space");
	}

	void InventoryWindow(int id){
		for (uint i=0; i<numberOfItems.GetLength(0); i++){
			// Each count label sits a quarter of the screen width further right.
			GUI.Label(new Rect(Screen.width/100+(Screen.width/4)*i, Screen.height/20, Screen.width*1/5, Screen.height*1/5), numberOfItems[i].ToString());
		}
	}
}
