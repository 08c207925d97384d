using UnityEngine;

public class MyGUIrev : MonoBehaviour {

	public GUISkin mySkin;

	public GameObject[] pieces;
	public Texture2D[] icons;
	public AudioClip clickSound;

	private const int INVENTORY_WINDOW_ID = 0;
	/// <summary>
	/// On a 1000x800 screen the offset is 10 and the window is 120 wide by 420 tall.
	/// </summary>
	private Rect _inventoryWindowRect;

	/// <summary>
	/// These initializers read the screen size once, when the object is built, so later resolution
	/// changes are not seen.
	/// </summary>
	private float _offset = Screen.width / 100f;
	private float buttonWidth = Screen.width / 10f;
	private float buttonHeight = Screen.height / 8f;

	private bool _displayInventoryWindow = true;

	private int _inventoryRows = 4;
	private int _inventoryCols = 1;

	// Use this for initialization
	void Start () {
		audio.clip = clickSound;
		audio.volume = 10;
		//width = inventoryCols * [buttonWidth] + 2 * offset
		//height = inventoryRows * [buttonHeight] + 2 * offset
		//button width = 1/10 * screen width
		_inventoryWindowRect = new Rect(_offset, _offset,
		                                buttonWidth * _inventoryCols + 2f * _offset,
		                                buttonHeight * _inventoryRows + 2f * _offset);
		//one item for each inventory row
		for (int row = 0; row < _inventoryRows; row++) {
			PlayerCharacter.Inventory.Add(ItemGenerator.CreateItem());
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnGUI(){
		GUI.skin = mySkin;

		//Draw the inventory window at top left corner
		if(_displayInventoryWindow){
			// GUI.Window returns the dragged rect, and storing it keeps the window where the user
			// moved it.
			_inventoryWindowRect = GUI.Window(INVENTORY_WINDOW_ID, _inventoryWindowRect, InventoryWindow, "Inventory");
		}

	}

	void InventoryWindow(int id){ 
		for (int row = 0; row < _inventoryRows; row++) {
			for(int col = 0; col < _inventoryCols; col++){
				//Rect(x,y,width,height)
				Rect buttonRect = new Rect(_offset+col*buttonWidth, _offset+row*buttonHeight, buttonWidth, buttonHeight);
				// icons, pieces and PlayerCharacter.Inventory are indexed by row, so each needs at
				// least _inventoryRows entries.
				if(GUI.Button(buttonRect, icons[row])){
					audio.Play();
					PlayerCharacter.IndexOfPiece = row;
					PlayerCharacter.InHand = Instantiate(pieces[row]) as GameObject;
					PlayerCharacter.InHand.AddComponent("Move");
					PlayerCharacter.InUse = PlayerCharacter.Inventory[row];
				}
			} 	
		}


	}
}
