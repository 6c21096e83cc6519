/*
 * Keeps an instructions overlay alive across scene loads and holds the game frozen at timeScale 0
 * until Play Game is pressed, which unpauses the character, starts barrier movement and resumes
 * the pause script. activate, called from the questions screen, sets show and reloads the play
 * scene so the overlay appears there again.
 */
using UnityEngine;

public class dontDestroy : MonoBehaviour {
	public Texture2D BGImage;
	public bool show;
	public GUISkin instSkin;

	void Start(){
		Time.timeScale = 0;
	}
	// Use this for initialization
	void Awake () {
		// Awake sets timeScale 0 before any Start runs; Start repeats it.
		DontDestroyOnLoad(transform.gameObject);
		Time.timeScale = 0;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI(){
		GUI.skin = instSkin;
		if(show){
			GUIStyle background = new GUIStyle();
			background.normal.background = BGImage;
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, background); 
			GUI.skin.customStyles[0].fontSize = Mathf.Min (Screen.width / 20, Screen.height/10);	
			GUI.skin.customStyles[1].fontSize = Mathf.Min (Screen.width / 30, Screen.height/15);	
			GUI.skin.customStyles[2].fontSize = Mathf.Min (Screen.width / 30, Screen.height/15);
			GUI.Label(new Rect(0,0,Screen.width, Screen.height / 2), "Instructions:", "title");
			GUI.Label(new Rect(0,Screen.height / 2,Screen.width, Screen.height / 2), "-Tap the screen to move the helicopter up.\n-Don't hit any of the barriers.\n-Reach 250 miles and then answer the questions.", "description");
			if(GUI.Button(new Rect(Screen.width / 4,Screen.height - Screen.height/10, Screen.width / 2, Screen.height/10), "Play Game", "banner")){
				restartScene ();
			}
		}
	}
	
	public void restartScene(){
		
		show = false;
		GameObject.FindGameObjectWithTag("Character").GetComponent<charMovement>().pause(false);
		GameObject.FindGameObjectWithTag("lowerDestroyer").GetComponent<randomBarriors>().setMoveObjects(true);
		
		Time.timeScale = 1;
		gameObject.GetComponent<pauseScript>().resumeGame();
	}
	public void activate(){
		show = true;
		Application.LoadLevel("playScene");
	}
}
