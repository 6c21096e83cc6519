/*
 * Moves two spawn objects up and down together. Every 5 seconds a shared offset is chosen, and
 * both objects ease from their start positions toward that offset. reset snaps them back to their
 * starting positions.
 */
using UnityEngine;

public class spawnPointVariation : MonoBehaviour {
	
	public GameObject spawn1;
	public GameObject spawn2;
	
	public Vector3 spawn1OrigPos;
	public Vector3 spawn2OrigPos;
	
	Vector3 addIn = new Vector3(0,0,0);
	
	float lastUpdate = 0;
	
	float speed = 0.5f;
	float interval = 5;
	int range = 1;
	// Use this for initialization
	void Start () {
		
		spawn1OrigPos = spawn1.transform.position;
		spawn2OrigPos = spawn2.transform.position;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Time.time-lastUpdate>interval){
			addIn = new Vector3(0,getRanY(),0);
			lastUpdate = Time.time;
		}
		spawn1.transform.position = Vector3.Lerp(spawn1.transform.position,spawn1OrigPos+addIn,Time.deltaTime*speed);
		spawn2.transform.position = Vector3.Lerp(spawn2.transform.position,spawn2OrigPos+addIn,Time.deltaTime*speed);
	}
	
	public void reset(){
		spawn1.transform.position = spawn1OrigPos;
		spawn2.transform.position = spawn2OrigPos;
	}
	
	int getRanY(){
		// The integer Range excludes its maximum, so the offset is -1, 0 or 1 times range.
		int ranY = Random.Range(-1,2)*range;
		Debug.Log(ranY);
		return ranY;
	}
}
