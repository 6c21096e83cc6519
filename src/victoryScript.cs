using UnityEngine;

/// <summary>
/// Victory screen; it draws only the skin and a full-screen background.
/// </summary>
public class victoryScript : MonoBehaviour {

    public GUISkin winSkin;
    public Texture2D BGImage;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI(){

        GUI.skin = winSkin;

        GUIStyle bkGrdStyle= new GUIStyle ();
		bkGrdStyle.normal.background = BGImage;
		
		// The empty label drawn with this style fills the whole screen with BGImage.
		GUI.Label (new Rect (0,0,Screen.width,Screen.height), string.Empty, bkGrdStyle);

    
    }
}
