// The player: a console stand-in for the host that Unity would be, not a game of its own. It
// builds the three scenes from the script classes, runs frames, takes a player's taps as typed
// commands and prints what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player {
	public const float step = 0.02f;
	static bool debug;

	/// <summary>
	/// The custom styles of each skin, by field name; crashSkin, pauseSkin and winSkin use none.
	/// </summary>
	static readonly Dictionary<string, string[]> styles = new Dictionary<string, string[]> {
		{ "mmSkin", new[] { "title", "banner", "button", "extraText" } },
		{ "instSkin", new[] { "title", "description", "banner" } },
		{ "dSkin", new[] { "winLabel", "winButton" } },
		{ "lifeSkin", new[] { "lifeTitle" } },
		{ "confirmSkin", new[] { "winLabel", "denyButton", "winButton" } },
		{ "qSkin", new[] { "title", "description", "nextQuestion", "questionTitle", "question", "answer", "banner", "bannerRight" } },
	};

	public static void Main(string[] args){
		Start(args.Contains("--debug"));
		show();
		string line;
		while(!Application.quitCalled && (line = Console.ReadLine()) != null && line.Trim() != "quit"){
			string error = Execute(line);
			if(error != null){
				Console.WriteLine(error);
			}else{
				show();
			}
		}
	}

	/// <summary>
	/// Registers the scenes and starts in the main menu, its first frame run.
	/// </summary>
	public static void Start(bool debugMode){
		debug = debugMode;
		Application.scenes["mainMenu"] = mainMenu;
		Application.scenes["playScene"] = playScene;
		Application.scenes["questions"] = questions;
		Application.Launch("mainMenu");
		Application.RunFrame(step, null);
	}

	/// <summary>
	/// Runs one command: "tap X Y" (origin top-left), "wait S" or "hit A B". Returns null, or
	/// what is wrong with the command.
	/// </summary>
	public static string Execute(string command){
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y;
		if(words.Length == 3 && words[0] == "tap" && parse(words[1], out x) && parse(words[2], out y)){
			Application.RunFrame(step, new Vector3(x, Screen.height - y, 0));
			// One more frame, so that what the tap changed, a new scene too, is drawn.
			Application.RunFrame(step, null);
		}else if(words.Length == 2 && words[0] == "wait" && parse(words[1], out x)){
			for(int i = 0; i < Math.Round(x / step) && !Application.quitCalled; i++){
				Application.RunFrame(step, null);
			}
		}else if(words.Length == 3 && words[0] == "hit"){
			GameObject a = GameObject.live.FirstOrDefault(o => o.name == words[1]);
			GameObject b = GameObject.live.FirstOrDefault(o => o.name == words[2]);
			if(a == null || b == null){
				return "No live object named " + (a == null ? words[1] : words[2]);
			}
			a.SendMessage("OnCollisionEnter", new Collision(b));
			b.SendMessage("OnCollisionEnter", new Collision(a));
			Application.RunFrame(step, null);
		}else{
			return "Unknown command: " + command;
		}
		return null;
	}

	static bool parse(string word, out float value){
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static void show(){
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach(GUI.Drawn d in GUI.drawn){
			Console.WriteLine("  " + d);
		}
		foreach(GameObject o in GameObject.live){
			Renderer r = o.GetComponent<Renderer>();
			Console.WriteLine("  object " + o.name + " at " + o.transform.position
				+ (r == null ? "" : (r.enabled ? " shown" : " hidden") + " texture " + r.material.mainTexture.name));
		}
	}

	static GameObject make(string name, string tag, float x){
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, 0, 0);
		return o;
	}

	/// <summary>
	/// Adds a script with what the inspector would hand it: a blank placeholder for each texture,
	/// named after its field, and each skin with the styles that the script uses.
	/// </summary>
	static T add<T>(GameObject o) where T : MonoBehaviour, new() {
		T script = o.AddComponent<T>();
		foreach(FieldInfo field in typeof(T).GetFields()){
			if(field.FieldType == typeof(Texture2D)){
				field.SetValue(script, new Texture2D { name = field.Name });
			}else if(field.FieldType == typeof(GUISkin)){
				string[] names = styles.GetValueOrDefault(field.Name, new string[0]);
				field.SetValue(script, new GUISkin { customStyles = names.Select(n => new GUIStyle { name = n }).ToArray() });
			}
		}
		return script;
	}

	/// <summary>
	/// The object tagged "dontDestroy" survives scene loads, so a return to the menu keeps it
	/// rather than making a second one.
	/// </summary>
	static void mainMenu(){
		GameObject kept = GameObject.FindGameObjectWithTag("dontDestroy");
		if(kept == null){
			kept = make("dontDestroy", "dontDestroy", 0);
			add<dontDestroy>(kept);
			add<pauseScript>(kept);
		}
		GameObject camera = make("Main Camera", "MainCamera", 0);
		add<mainMenuScript>(camera).dntObj = kept;
		add<playerPrefsSet>(camera).debug = debug;
	}

	static void playScene(){
		GameObject camera = make("Main Camera", "MainCamera", 0);
		camera.AddComponent<Camera>();
		add<distance>(camera);
		add<Lives>(camera);
		GameObject spawnPoint = make("spawnPoint", "Untagged", 10);
		GameObject startPoint = make("startBarriersInstanPoint", "Untagged", 5);
		spawnPointVariation spawns = add<spawnPointVariation>(camera);
		spawns.spawn1 = spawnPoint;
		spawns.spawn2 = startPoint;

		GameObject barrierParent = make("barrierParent", "Untagged", 0);
		GameObject keyHole = make("keyHole", "lowerDestroyer", -10);
		randomBarriors barriers = add<randomBarriors>(keyHole);
		barriers.spawnObject = make("barrierPair", "Untagged", 0).AsPrefab();
		barriers.spawnPoint = spawnPoint;
		barriers.barrierParent = barrierParent;
		barriers.startBarriers = make("startBarriers", "startBarrier", 0).AsPrefab();
		barriers.startBarriersInstanPoint = startPoint;
		add<parameterDestry>(keyHole).tagName = "startBarrier";

		GameObject character = make("Character", "Character", 0);
		charMovement movement = add<charMovement>(character);
		movement.paused = true;
		movement.origPosObj = make("origPos", "Untagged", 0);
		crash crasher = add<crash>(character);
		crasher.keyHole = keyHole;
		crasher.barrierParent = barrierParent;
		character.AddComponent<MeshRenderer>().material.mainTexture = crasher.origTex;
	}

	static void questions(){
		GameObject camera = make("Main Camera", "MainCamera", 0);
		add<victoryScript>(camera);
		add<Questions>(camera);
	}
}
