/*
 * Accumulates flight distance on a timer while unpaused, shows it at the top centre, keeps the
 * best distance in PlayerPrefs, and at winDistance freezes time and offers a button to the
 * questions scene. The qsAnswered preference, set by the questions screen, makes later runs start
 * and reset at winDistance without triggering victory again.
 */
using UnityEngine;

public class distance : MonoBehaviour {
	public GUISkin dSkin;
	public bool paused;
	public bool win = false;
	public Texture2D BGImage;
	
	public float interval = 1.0f;
	public float flightDistance;
	private float lastUpdate;
	private float secondUpdate;
	public float disInc = 1.0f;
	public float winDistance = 250;
	private float highScore = 0.0f;
	// Use this for initialization
	void Start () {
		Debug.Log (PlayerPrefs.GetInt("qsAnswered"));
		// A stored high score at or past winDistance counts the same as having answered the
		// questions.
		if(PlayerPrefs.GetInt("qsAnswered") == 1 || PlayerPrefs.GetFloat ("highScore") >= winDistance){
			PlayerPrefs.SetInt("qsAnswered", 1);
			flightDistance = winDistance;
		}else{
			flightDistance = 0.0f;
		}
		highScore = PlayerPrefs.GetFloat ("highScore");
	}
	
	// Update is called once per frame
	void Update () {
		if(!paused){
			calcDistance();
		}else{
			// Keeping lastUpdate current while paused means the first interval after unpausing is
			// measured from the resume, not from when the pause began.
			lastUpdate = Time.time;
		}
	}
	void OnGUI(){
		GUI.skin = dSkin;
		int height = Screen.height/10;
		int width = height * 4;
		GUI.skin.label.fontSize = Mathf.Min (Screen.width / 35, Screen.height/17);
		GUI.Label(new Rect(Screen.width/2 - width/2,0,width,height), "Distance: " + flightDistance.ToString("F0")); 
		
		if(win){
			
			GUIStyle background = new GUIStyle();
			background.normal.background = BGImage;
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, background);
			
			pauseScript pauser = GameObject.FindGameObjectWithTag("dontDestroy").GetComponent<pauseScript>();
			// pauseGame and setShowGUI run on every GUI pass while win is set.
			pauser.pauseGame ();
			pauser.setShowGUI(false);
			
			GUI.skin.customStyles[0].fontSize = Mathf.Min (Screen.width / 30, Screen.height/15);
			GUI.skin.customStyles[1].fontSize = Mathf.Min (Screen.width / 30, Screen.height/15);
			GUI.Label(new Rect(Screen.width / 4,Screen.height / 4,Screen.width / 2,Screen.height / 2 - Screen.height/6),"Congratulations!\nYou have reached the finish line.\nIt's time to answer some questions.", "winLabel");
			if(GUI.Button(new Rect(Screen.width / 4,Screen.height / 4 + Screen.height / 2 - Screen.height/6,Screen.width / 2, Screen.height / 6), "Continue", "winButton")){
				Application.LoadLevel("questions");
			}
		}
	}
	
	void calcDistance(){
		// With interval 1 and disInc 1, about one unit is added per second, so winDistance 250
		// takes a little over 250 seconds.
		if(Time.time - lastUpdate > interval){
			flightDistance += disInc;
			lastUpdate = Time.time;
			checkFinishLine();
			if(flightDistance > highScore){
				PlayerPrefs.SetFloat("highScore", flightDistance);
				highScore = flightDistance;
			}
		}
	}
	
	public void setDisInc(float newSpeed){
		disInc = newSpeed;
	}
	
	public void reset(){
		disInc = 1.0f;
		if(PlayerPrefs.GetInt("qsAnswered") != 1){
		
			flightDistance = 0.0f;
		}else{
			flightDistance = winDistance;
		}
	}
	
	public void checkFinishLine(){
		if(flightDistance >= winDistance && PlayerPrefs.GetInt("qsAnswered") != 1){
			callVictory ();
		}
	}
	
	public void setHighScore(){
		PlayerPrefs.SetFloat("highScore", Mathf.Max(flightDistance, PlayerPrefs.GetFloat("highScore")));
	}
		
	private void callVictory(){
		//Victory Scene, continue button, high score
		PlayerPrefs.SetFloat("highScore", flightDistance);
		Time.timeScale = 0;
		win = true;
	}
}
