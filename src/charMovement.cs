/*
 * Moves the character vertically each frame unless paused: a fresh click outside the two top
 * corners lifts it, otherwise it sinks; moveBackToStart snaps it to a marker object's position.
 */
using UnityEngine;

public class charMovement : MonoBehaviour {
	const float incHeight = 5f;
	const float decHeight = -1f;
	const float incSpeed = 5;
	const float decSpeed = 1;
	public bool paused;
	public GameObject origPosObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!paused){
			if(getMouseDown()){
				moveY (incHeight,incSpeed);
			}else{
				moveY(decHeight,decSpeed);
			}
		}
	}
	
	bool getMouseDown(){
		if(Input.GetMouseButtonDown(0)){
			// Mouse coordinates start at the bottom-left, so these tests exclude 50-pixel squares
			// at the top corners.
			if(Input.mousePosition.x <= 50 && Input.mousePosition.y >= Screen.height - 50){
				return false;
			}
			if(Input.mousePosition.x >= Screen.width - 50 && Input.mousePosition.y >= Screen.height - 50){			
				return false;
			}
			return true;
				
		}
		return false;
	}
	
	void moveY(float change, float speed){
		Vector3 delta = new Vector3(0, change, 0);
		// Lerp moves delta scaled by deltaTime*speed, e.g. at 0.02 s a click lifts 0.5 units while
		// sinking drops 0.02.
		transform.position = Vector3.Lerp(transform.position, transform.position + delta, Time.deltaTime * speed);
	}

	public void moveBackToStart(){
		transform.position = origPosObj.transform.position;
	}

	public void pause(bool newPaused){
		paused = newPaused;
	}
}
