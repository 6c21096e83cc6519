using UnityEngine;

/// <summary>
/// Sets qsAnswered on start: 0 in debug mode, 1 otherwise.
/// </summary>
public class playerPrefsSet : MonoBehaviour {
    public bool debug;
    
	// Use this for initialization
	void Start () {
        if (debug)
            PlayerPrefs.SetInt("qsAnswered", 0);
        else
            PlayerPrefs.SetInt("qsAnswered", 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
