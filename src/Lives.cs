/*
 * Counts remaining lives and draws a "Lives:" label with one icon per life at the bottom-left;
 * crashes call death, and game over calls reset.
 */
using UnityEngine;


public class Lives : MonoBehaviour {
	public Texture2D lifeTex;
	public GUISkin lifeSkin;
	public int livesLeft = 3;

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Decrements first, so from 3 the calls return false at 2, 1 and 0, and true only on the
	/// fourth, when livesLeft reaches -1.
	/// </summary>
	public bool death(){
		livesLeft--;
		if (livesLeft < 0) {
			return true;
		}
		return false;
	}
	
	public void reset(){
		livesLeft = 3;
	}
	
	void OnGUI(){
		GUI.skin = lifeSkin;
		GUI.skin.customStyles[0].fontSize = Mathf.Min (Screen.width / 35, Screen.height / 17);
		
		int tmpHeight = Screen.width / 20;
		int tmpWidth = Screen.width / 20;
		GUI.Label (new Rect (0, Screen.height - tmpHeight, tmpWidth * 2 + (livesLeft * tmpWidth), tmpHeight), "Lives:", "lifeTitle");
		for(int i = 0; i < livesLeft; i++){
			GUI.Label (new Rect ((i + 1) * tmpWidth + tmpWidth, Screen.height - tmpHeight, tmpWidth, tmpHeight), lifeTex);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
