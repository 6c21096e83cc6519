/*
 * Draws the main menu with immediate-mode GUI on every OnGUI pass: a full-screen background, the
 * logo, a title, the prize text, two horizontal rules, three stacked buttons on the left and a
 * bottom banner. Every position and font size comes from the screen size, mostly through
 * bottomMenuHeight, so the layout scales with resolution. Play hands control to the dontDestroy
 * component on dntObj through activate, and Exit quits the application.
 */
using UnityEngine;

public class mainMenuScript : MonoBehaviour {

    public GUISkin mmSkin;
    public Texture2D BGImage;
    public Texture2D grey;
    public Texture2D yellow;
    public Texture2D logo;
    public GameObject dntObj;
    
    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
    
    }
    
    void OnGUI(){


        GUI.skin = mmSkin;
		// This is the layout unit for the whole menu. For example, a 1080-pixel-high screen gives
		// 72.
		int bottomMenuHeight = Screen.height/15;

		GUIStyle bkGrdStyle= new GUIStyle ();
		bkGrdStyle.normal.background = BGImage;
		GUI.Label (new Rect (0,0,Screen.width,Screen.height), string.Empty, bkGrdStyle);
		
		bkGrdStyle.normal.background = logo;
        
        // The logo is sized to keep a 354:133 aspect ratio. With a unit of 72 the height is 82 and
        // the integer width is 82*354/133 = 218.
        GUI.Label (new Rect (0,0, (bottomMenuHeight+10)*354/133, bottomMenuHeight+10), string.Empty, bkGrdStyle);


		// The smaller of the two sizes is used so the text fits on both narrow and short screens.
		// customStyles is indexed by position, so reordering the styles in mmSkin changes which
		// text gets resized.
		GUI.skin.customStyles[0].fontSize = Mathf.Min(Screen.width/30,Screen.height/15);
		
		
		
		
		string title = "Fabrikam-FGW: Helicopter Game";
		GUI.Label(new Rect(0,10,Screen.width,Screen.height/20),title,"title");
		
		GUI.skin.customStyles[3].fontSize = Mathf.Min(Screen.width/40,Screen.height/20);
		
		string underLine = "Welcome to Fabrikam Gasketworks App.\n\nFor a chance to win a grand prize:\n\n-Pilot the helicopter through the cave.\n-Answer a few easy questions\n-Visit the FGW exhibit and show us your high score";
		GUI.Label(new Rect(Screen.width/3+Screen.width/15,bottomMenuHeight+25,Screen.width/2,Screen.height-(bottomMenuHeight+25)-Screen.height/10-bottomMenuHeight),underLine,"extraText");
        
        
		// The lines sit at unit+10 and unit+15 and are each 10 pixels high, so the yellow one is
		// drawn over most of the grey one. Only a 5-pixel grey strip stays visible above it.
		newHLine (bottomMenuHeight+10, grey);
		newHLine (bottomMenuHeight+15, yellow);
        
        
		GUI.skin.customStyles[2].fontSize = Mathf.Min(Screen.width/30,Screen.height/15);
		
		
		// Each button is 2 units high and the next one starts 2 units plus 15 pixels lower. With a
		// unit of 72 the tops are 231, 390 and 549.
		if(GUI.Button(new Rect(0,bottomMenuHeight*3+15,Screen.width/3,bottomMenuHeight*2),"Play Game","button")){
			dontDestroy setActivate = dntObj.GetComponent<dontDestroy>();
			setActivate.activate();
        }
        
        
		// PlayerPrefs.GetFloat returns 0 when highScore has never been stored.
		float highScore = PlayerPrefs.GetFloat("highScore");
		string scoreText = "High Score: "+highScore;
		
		// The score is shown as a button, but pressing it does nothing.
		if(GUI.Button(new Rect(0,bottomMenuHeight*3+15+(bottomMenuHeight*2+15),Screen.width/3,bottomMenuHeight*2),scoreText,"button")){
			
		}
		
        
		if(GUI.Button(new Rect(0,bottomMenuHeight*3+15+(bottomMenuHeight*2+15)*2,Screen.width/3,bottomMenuHeight*2),"Exit","button")){
			Application.Quit ();
        }
		
		GUI.skin.customStyles[1].fontSize = Mathf.Min(Screen.width/40,Screen.height/20);
		
		
		GUI.Label(new Rect(0,Screen.height-bottomMenuHeight,Screen.width,bottomMenuHeight),"Fabrikam Gasketworks - Springfield, USA","banner");
        
    }



	/// <summary>
	/// Draws a 10-pixel-high strip across the full screen width at yPos, filled with the given
	/// texture.
	/// </summary>
	void newHLine(int yPos, Texture2D hLineImage){
		GUIStyle hlineStyle = new GUIStyle ();
		hlineStyle.normal.background = hLineImage;
		
		int hLineHeight = 10;

		GUI.Label (new Rect (0,yPos, Screen.width, hLineHeight), string.Empty, hlineStyle);
	}
    
    
    
    
}
