/*
 * Draws the main menu as one window whose four stacked buttons load the level menu, tutorial or
 * options scene, or quit the application.
 */
using UnityEngine;

public class MenuMain : MonoBehaviour {
	
	private const int MENU_WINDOW_ID = 0;

	public GUISkin mySkin;
	private Rect _menuWindowRect;

	private Rect _startRect;
	private Rect _tutorialRect;
	private Rect _optionsRect;
	private Rect _quitRect;

	// Use this for initialization
	void Start () {
		_menuWindowRect = new Rect (Screen.width / 4, Screen.height / 6, Screen.width * 1 / 2, Screen.height * 2 / 3 + 30);
		// Button rects are relative to the window, each a sixth of the screen high and stacked
		// from y=20. On a 600 pixel screen they start at 20, 120, 220 and 320, so the last ends at
		// 420, inside the 430 high window.
		_startRect = new Rect (10, 20, Screen.width * 1/2 - 20, Screen.height / 6);
		_tutorialRect = new Rect (10, 20 + Screen.height / 6, Screen.width*1/2 - 20, Screen.height*1/6);
		_optionsRect = new Rect (10, 20 + Screen.height / 6*2, Screen.width*1/2 - 20, Screen.height*1/6);
		_quitRect = new Rect (10, 20 + Screen.height / 6*3, Screen.width*1/2 - 20, Screen.height*1/6);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnGUI () {
		GUI.skin = mySkin;
		_menuWindowRect = GUI.Window (MENU_WINDOW_ID, _menuWindowRect, MenuWindow, "Main Menu");	
	}

	void MenuWindow (int id) {
		if (GUI.Button(_startRect, "Start Game")) {
			Application.LoadLevel("Menu_levels");
		}
		if (GUI.Button(_tutorialRect, "Tutorial")) {
			Application.LoadLevel("Menu_tutorial");
		}
		if (GUI.Button(_optionsRect, "Options")) {
			Application.LoadLevel("Menu_options");
		}
		if (GUI.Button(_quitRect, "Quit Game")) {
			Application.Quit();
		}
	}


}
