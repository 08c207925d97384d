/*
 * Shows a tutorial screen with a Back button that loads the main menu scene and a "Tutorial" label
 * placed in a centred rectangle sized from the screen in Start.
 */
using UnityEngine;

public class MenuTutorial : MonoBehaviour {
	
	public GUISkin mySkin;
	private const int MENU_WINDOW_ID = 0;

	private Rect _menuWindowRect, _backRect;
	
	// Use this for initialization
	void Start () {
		_menuWindowRect = new Rect(Screen.width / 4, Screen.height / 6,
		                           Screen.width * 1/2, Screen.height * 2/3+30);
		_backRect = new Rect(Screen.width/100, Screen.height/100, Screen.width/8, Screen.height/8);
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnGUI(){
		GUI.skin = mySkin;
		
		if(GUI.Button(_backRect, "Back")){
			Application.LoadLevel("Menu_main");
		}
		GUI.Label(_menuWindowRect, "Tutorial");
	}
}
