/*
 * Shows a level-select window with a 4 by 6 grid of numbered buttons and a Back button that loads
 * the main menu. Start sizes everything from the screen once, and OnGUI redraws it on every GUI
 * event.
 */
using UnityEngine;

public class MenuLevels : MonoBehaviour {

	private const int MENU_WINDOW_ID = 0;

	public GUISkin mySkin_levels;
	private Rect _menuWindowRect;
	private Rect _backRect;
	private Rect _resumeRect;

	private float buttonWidth;
	private float buttonHeight;

	// Use this for initialization
	void Start () {
		_menuWindowRect = new Rect (Screen.width / 4, Screen.height / 6, Screen.width * 1 / 2, Screen.height * 2 / 3 + 30);
		_backRect = new Rect (Screen.width /100 , Screen.height / 100, Screen.width / 8, Screen.height / 8);
		_resumeRect = new Rect (Screen.width / 50 + Screen.width / 8, Screen.height / 100, Screen.width / 8, Screen.height / 8);
		// Integer division sets the column width. On a 1200 pixel screen it is 1200/12-3 = 97, so
		// six columns starting at x=10 end at 592, inside the 600 wide window.
		buttonWidth = Screen.width / 12-3;
		buttonHeight = Screen.height / 6;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnGUI () {
		GUI.skin = mySkin_levels;
		if (GUI.Button(_backRect, "Back")) {
			Application.LoadLevel("Menu_main");
		}		
		
		_menuWindowRect = GUI.Window (MENU_WINDOW_ID, _menuWindowRect, MenuWindow, "Levels");	
	}

	void MenuWindow (int id) {
		// Numbers run row by row, so button (i, j) is level i*6+j+1, and only levels 1 to 3 load a
		// scene.
		int level=1;
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 6; j++) {
				if (GUI.Button(new Rect(10 + buttonWidth * j, 20 + buttonHeight * i, buttonWidth, buttonHeight), "lv "+level)) {
					if (level == 1) {
						Application.LoadLevel ("Level01_Rebuild");
					}
					if (level == 2) {
						Application.LoadLevel ("checkpoint_halves");
					}
					if (level == 3) {
						Application.LoadLevel ("wb_03");
					}
				}
				level ++;
			}
		}
	}
}
