/*
 * Handles a crash of the character: a collision pauses distance, costs a life, swaps in a crash
 * texture and stops movement, then after a half-second delay hides the mesh and shows a
 * full-screen crash screen. A touch on that screen either restores the run after a lost life or,
 * when Lives.death reported the last one, also resets lives and distance; then the character
 * returns to its start and play resumes. The dissolveHeli and crashScreenOpen flags sequence
 * Update, OnGUI and collisions.
 */
using UnityEngine;

public class crash : MonoBehaviour {
	private const float DISSOLVE_DELAY = .5f;
	public bool dissolveHeli;
	public GameObject barrierParent;
	public GameObject keyHole;
	private float startTime;
	public Texture2D origTex;
	public bool crashScreenOpen;
	public Texture2D BGImage;
	public GUISkin crashSkin;
	public bool gameOver;
	public Texture2D crashTex;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Time.time advances here because playCrashAnim sets timeScale to 1; once more than 0.5 s
		// have passed the mesh is hidden and the crash screen takes over.
		if(dissolveHeli && (Time.time - startTime > DISSOLVE_DELAY)){
			setMS(false);
			dissolveHeli = false;
			crashScreenOpen = true;
			
		}	
	}
	
	void OnGUI(){
		if(crashScreenOpen){
			GUI.skin = crashSkin;
			GUI.skin.label.fontSize = Mathf.Min (Screen.width / 20, Screen.height/10);
			
			GUIStyle background = new GUIStyle();
			background.normal.background = BGImage;
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, background);
			// The label covers the full screen, so centerX and centerY return 0.
			int w = Screen.width;
			int h = Screen.height;
			if(gameOver){
				GUI.Label (new Rect(centerX (w),centerY (h),w,h),"Game Over!\nTouch Screen to Restart");
				if(Input.GetMouseButtonDown(0)){
					resetGame();
					// Clearing crashScreenOpen at once keeps a later OnGUI pass in the same frame,
					// which sees the same mouse-down, from running the reset twice.
					crashScreenOpen = false;
					gameOver = false;
					reinitializeCharacter();
				}
			}else{
				GUI.Label (new Rect(centerX (w),centerY (h),w,h),"Life Lost!\nTouch Screen to Restart");
				if(Input.GetMouseButtonDown(0)){
					lifeLost ();
					crashScreenOpen = false;
					reinitializeCharacter();
				}
			}
		}
	}
	
	int centerX(int Size){
		return (Screen.width / 2) - (Size / 2);
	}
	
	int centerY(int Size){
		return (Screen.height / 2) - (Size / 2);
	}
	
	void setMS(bool newSet){
		MeshRenderer mesh = GetComponent<MeshRenderer>();
		mesh.enabled = newSet;
	}
	
	private void lifeLost(){
		resetSpawnPoints ();
		destroyAllBarriers ();
		distance distanceScript = Camera.main.GetComponent<distance>();
		distanceScript.setHighScore();
		distanceScript.paused = false;
	}

	private void resetGame(){
		// lifeLost runs first so setHighScore records the run's distance before distance.reset
		// sets flightDistance back.
		lifeLost ();
		Camera.main.GetComponent<Lives> ().reset ();
		distance distanceScript = Camera.main.GetComponent<distance>();
		distanceScript.reset();
	}
	private void resetSpawnPoints(){
		Camera.main.GetComponent<spawnPointVariation> ().reset();
	}
	
	private void destroyAllBarriers(){
		int barrierCount = barrierParent.transform.childCount;
		// Destroy only takes effect after the current frame's update, so childCount and
		// GetChild(i) stay valid through the loop.
		for(int i = 0; i < barrierCount; i ++){
			Transform child = barrierParent.transform.GetChild(i);
			Destroy(child.gameObject);
		}
	}
	
	private void reinitializeCharacter(){
		renderer.material.mainTexture = origTex;
		setCharMovement(true);
		charMovement movement = GetComponent<charMovement>();
		movement.paused = false;
		movement.moveBackToStart();
		setMS (true);
		pauseScript pauser = GameObject.FindGameObjectWithTag("dontDestroy").GetComponent<pauseScript>();
		pauser.resumeGame();
	}

	/// <summary>
	/// A collision costs a life, unless a crash is already dissolving or showing its screen.
	/// </summary>
	private void OnCollisionEnter(Collision collision){
		if(!dissolveHeli && !crashScreenOpen){
			playCrashAnim ();
		}
	}

	private void playCrashAnim(){
		keyHole.GetComponent<randomBarriors>().reset();
		keyHole.GetComponent<randomBarriors>().setMoveObjects(false);
		Camera.main.GetComponent<distance> ().paused = true;

		// death returns true only when the count drops below zero, which marks this crash as game
		// over.
		if(Camera.main.GetComponent<Lives>().death()){
			gameOver = true;
		}
		renderer.material.mainTexture = crashTex;
		setCharMovement(false);
		destroyHeli();
		pauseScript pauser = GameObject.FindGameObjectWithTag("dontDestroy").GetComponent<pauseScript>();
		Time.timeScale = 1;

	}
	private void setCharMovement(bool newSet){
		randomBarriors randomBarriorsScript = GameObject.FindGameObjectWithTag("lowerDestroyer").GetComponent<randomBarriors>();
		randomBarriorsScript.setMoveObjects(newSet);
		// Enabling also re-runs the barrier script's Start; the character's paused flag is always
		// the opposite of newSet.
		if(newSet){
			randomBarriorsScript.Start();
		}
		GetComponent<charMovement>().paused = !newSet;
	}
	
	private void destroyHeli(){
		startTime = Time.time;
		dissolveHeli = true;
	}
}
