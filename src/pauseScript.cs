/*
 * Draws the in-game overlay only while showGUI is set and the loaded scene is "playScene". The
 * overlay has two modes. The normal mode shows a play/pause toggle at the top left and an exit
 * button at the top right. The confirm mode, entered from the exit button, covers the screen and
 * asks whether to return to the main menu. pauseGame freezes time, while resumeGame restarts the
 * character and the barriers through components found by tag and then restores time. Other scripts
 * can hide the overlay with setShowGUI.
 */
using UnityEngine;

public class pauseScript : MonoBehaviour {
	
	public bool pause = true;	
	public Texture2D pauseButton;
	public Texture2D playButton;
	public Texture2D exitButton;
	public GUISkin pauseSkin;
	bool showGUI = true;

	bool showConfirm = false;

	public Texture2D BGImage;
	
	public GUISkin confirmSkin;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnGUI(){
		
		if(showGUI){
			if(Application.loadedLevelName=="playScene"){
				if(showConfirm){
					GUI.skin = confirmSkin;
					
					GUIStyle bkGrdStyle= new GUIStyle ();
					bkGrdStyle.normal.background = BGImage;
					
					GUI.skin.customStyles[0].fontSize = Mathf.Min(Screen.width/35,Screen.height/17);
					GUI.skin.customStyles[1].fontSize = Mathf.Min(Screen.width/35,Screen.height/17);
					GUI.skin.customStyles[2].fontSize = Mathf.Min(Screen.width/35,Screen.height/17);
					
					GUI.Label (new Rect (0,0,Screen.width,Screen.height), string.Empty, bkGrdStyle);
					
					// The pause flag is kept set while the dialog is open. After No the toggle
					// therefore shows the play icon and the game stays frozen until it is pressed.
					pause = true;
					
					GUI.Label(new Rect(Screen.width/2-Screen.width/6,Screen.height/2-Screen.height/6-Screen.height/12,Screen.width/3,Screen.height/3),"Do you want to return to the main menu?","winLabel");
					if(GUI.Button(new Rect(Screen.width/2-Screen.width/6,Screen.height/2+Screen.height/6-Screen.height/12,Screen.width/3/2,Screen.height/6),"Yes","denyButton"))
					{
						// The overlay stays hidden until setShowGUI or resumeGame turns showGUI
						// back on.
						showGUI = false;
						showConfirm = false;
						Application.LoadLevel("mainMenu");
					}
					if(GUI.Button(new Rect(Screen.width/2,Screen.height/2+Screen.height/6-Screen.height/12,Screen.width/3/2,Screen.height/6),"No","winButton"))
					{
						showConfirm = false;
					}
				}
				else{
					GUI.skin = pauseSkin;
					Texture2D useImage;
					
					// The icon shows the action a press will take: play while paused, pause while
					// running.
					if(pause)
						useImage = playButton;
					else
						useImage = pauseButton;
					
					int buttonSize = Screen.height/10;
					
					if(GUI.Button(new Rect(0,0,buttonSize,buttonSize),useImage)){
						// The flag is flipped first and then applied, so a press while paused
						// resumes the game.
						pause = !pause;
						if(pause){
							pauseGame();
						}
						else{
							resumeGame();
						}
						showConfirm = false;
						
						
					}
					
					if(GUI.Button(new Rect(Screen.width-buttonSize,0,buttonSize,buttonSize),exitButton)){
						showConfirm = true;
						pauseGame();
					}
				}
			}
			
		}
	}	//ONGUI END
	
	
	public void setShowGUI(bool show){
		showGUI = show;
	}
	
	public void pauseGame(){
		// A timeScale of 0 makes Time.deltaTime 0, so motion scaled by it, such as the barrier
		// Lerp, stops while Update keeps running.
		Time.timeScale = 0;
		pause = true;
	}
	
	public void resumeGame(){
		if(Application.loadedLevelName == "playScene"){
			// This needs objects tagged "Character" and "lowerDestroyer" in the scene, because
			// FindGameObjectWithTag returns null when none exists.
			GameObject character = GameObject.FindGameObjectWithTag("Character");
			charMovement moveScript= character.GetComponent<charMovement>();
			moveScript.pause(false);
			
			GameObject barrierControl = GameObject.FindGameObjectWithTag("lowerDestroyer");
			randomBarriors barriorScript = barrierControl.GetComponent<randomBarriors>();
			barriorScript.setMoveObjects(true);
		}
		Time.timeScale = 1;
		pause = false;
		showGUI = true;
	}
}
