/*
 * Draws an options screen with a Back button that loads the main menu scene and a draggable window
 * holding sound and music sliders. The layout rectangles are computed once in Start from the
 * screen size, so a later resolution change does not resize them.
 */
using UnityEngine;

public class MenuOptions : MonoBehaviour {
	private const int MENU_WINDOW_ID = 0;

	public GUISkin mySkin;
	public GUIStyle myStyle;

	float soundVolume, musicVolume;
	private Rect _menuWindowRect, _soundRect, _soundTextRect, _musicRect, _musicTextRect, _backRect;
	

	// Use this for initialization
	void Start () {

		// Integer math centres the window horizontally, half the screen wide and starting a sixth
		// of the way down; for 800x600 this gives (200, 100, 400, 430).
		_menuWindowRect = new Rect(Screen.width / 4, Screen.height / 6,
		                           Screen.width * 1/2, Screen.height * 2/3+30);
		_soundRect = new Rect(10, 60, Screen.width/2 - 20, Screen.height/10);
		_soundTextRect = new Rect(10, 80, Screen.width/2 - 20, 100-Screen.height/10);
		_musicRect = new Rect(10, 160, Screen.width/2 - 20, Screen.height/10);
		_musicTextRect = new Rect(10, 180, Screen.width/2 - 20, 100-Screen.height/10);
		_backRect = new Rect(Screen.width/100, Screen.height/100, Screen.width/8, Screen.height/8);

		soundVolume = 1.0f;
		musicVolume = 1.0f;

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnGUI(){
		GUI.skin = mySkin;

		if(GUI.Button(_backRect, "Back")){
			Application.LoadLevel("Menu_main");
		}
		// GUI.Window returns the dragged position, so storing it keeps the window where the user
		// left it.
		_menuWindowRect = GUI.Window(MENU_WINDOW_ID, _menuWindowRect, MenuWindow, "Options");
	}

	void MenuWindow(int id){
		//sound slider
		soundVolume = GUI.HorizontalSlider(_soundRect, soundVolume, 0.0f, 1.0f);
		GUI.Label (_soundTextRect, "Sound", myStyle);

		//Music text and slider
		musicVolume = GUI.HorizontalSlider(_musicRect, musicVolume, 0.0f, 1.0f);
		GUI.Label (_musicTextRect, "Music", myStyle);
	}
}
