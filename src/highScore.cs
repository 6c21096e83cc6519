using UnityEngine;

/// <summary>
/// Has no behaviour of its own; the high score is kept by distance under the "highScore" key.
/// </summary>
public class highScore : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
