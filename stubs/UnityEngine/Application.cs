// A plain stand-in for the Unity engine, not the engine itself: the frame loop, scene loading,
// time, saved preferences and the log, with only the members that src/ and the player call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		/// <summary>
		/// The host registers the builder of each scene under the scene's name.
		/// </summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string loadedLevelName { get; private set; }
		public static bool quitCalled { get; private set; }
		static string pendingLevel;

		/// <summary>
		/// The scene is loaded at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name){
			pendingLevel = name;
		}

		public static void Quit(){
			quitCalled = true;
		}

		/// <summary>
		/// Starts afresh in the named scene: no objects, time at 0 and running.
		/// </summary>
		public static void Launch(string name){
			GameObject.live.Clear();
			Object.destroyed.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			quitCalled = false;
			load(name);
		}

		/// <summary>
		/// Start where not yet run, Update, then OnGUI on every live script; then what Destroy and
		/// LoadLevel asked for. tap is the touch's point, origin bottom-left, or null.
		/// </summary>
		public static void RunFrame(float step, Vector3? tap){
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.tapped = tap.HasValue;
			Input.mousePosition = tap ?? Input.mousePosition;
			List<Component> scripts = GameObject.live.SelectMany(o => o.components).ToList();
			foreach(Component s in scripts.Where(s => !s.started)){
				s.started = true;
				s.call("Start");
			}
			foreach(Component s in scripts){
				s.call("Update");
			}
			GUI.drawn.Clear();
			foreach(Component s in scripts){
				s.call("OnGUI");
			}
			foreach(GameObject o in Object.destroyed){
				o.remove();
			}
			Object.destroyed.Clear();
			if(pendingLevel != null){
				load(pendingLevel);
			}
		}

		static void load(string name){
			pendingLevel = null;
			GameObject.live.RemoveAll(o => !o.kept);
			loadedLevelName = name;
			scenes[name]();
		}
	}

	public static class Time {
		public static float timeScale = 1;

		/// <summary>
		/// The frame's step times timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	/// <summary>
	/// Values are kept in a small file, so that they survive a restart; 0 for an unset key.
	/// </summary>
	public static class PlayerPrefs {
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");
		static string loadedPath;
		static Dictionary<string, string> values;

		public static void SetInt(string key, int value){
			set(key, "int " + value.ToString(CultureInfo.InvariantCulture));
		}

		public static int GetInt(string key){
			string value = get(key, "int ");
			return value == null ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value){
			set(key, "float " + value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key){
			string value = get(key, "float ");
			return value == null ? 0 : float.Parse(value, CultureInfo.InvariantCulture);
		}

		static Dictionary<string, string> all(){
			if(loadedPath != path){
				loadedPath = path;
				values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			}
			return values;
		}

		static void set(string key, string value){
			all()[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}

		static string get(string key, string type){
			string value;
			return all().TryGetValue(key, out value) && value.StartsWith(type) ? value.Substring(type.Length) : null;
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.Error.WriteLine(message);
		}
	}
}
