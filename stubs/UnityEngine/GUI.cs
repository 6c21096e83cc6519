// A plain stand-in for the Unity engine, not the engine itself: the screen, the tap and an
// immediate-mode GUI that records what each frame draws instead of rendering it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Screen {
		public static int width = 800;
		public static int height = 600;
	}

	public static class Input {
		/// <summary>
		/// Origin bottom-left, as in Unity.
		/// </summary>
		public static Vector3 mousePosition;
		internal static bool tapped;

		/// <summary>
		/// True only during the frame of a tap.
		/// </summary>
		public static bool GetMouseButtonDown(int button){
			return button == 0 && tapped;
		}
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin();

		/// <summary>
		/// What the GUI drew in the last frame.
		/// </summary>
		public static readonly List<Drawn> drawn = new List<Drawn>();

		public class Drawn {
			public string kind, text, style;
			public Texture image;
			public Rect rect;

			public override string ToString(){
				return kind + (string.IsNullOrEmpty(text) ? "" : " \"" + text.Replace("\n", "\\n") + "\"")
					+ (image == null ? "" : " image " + image.name)
					+ (string.IsNullOrEmpty(style) ? "" : " style " + style) + " at " + rect;
			}
		}

		public static void Label(Rect position, string text){
			Label(position, text, skin.label);
		}

		public static void Label(Rect position, string text, GUIStyle style){
			record("label", position, text, style.normal.background, style.name);
		}

		public static void Label(Rect position, Texture image){
			record("label", position, null, image, null);
		}

		/// <summary>
		/// True when the frame's tap falls inside the rect.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style){
			return record("button", position, text, style.normal.background, style.name);
		}

		public static bool Button(Rect position, Texture image){
			return record("button", position, null, image, null);
		}

		static bool record(string kind, Rect position, string text, Texture image, string style){
			drawn.Add(new Drawn { kind = kind, rect = position, text = text, image = image, style = style });
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle label = new GUIStyle { name = "label" };
	}

	public class GUIStyle {
		public string name = "";
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();

		/// <summary>
		/// The custom style of that name in the current skin; an unknown name gives an empty style.
		/// </summary>
		public static implicit operator GUIStyle(string str){
			return GUI.skin.customStyles.FirstOrDefault(s => s.name == str) ?? new GUIStyle();
		}
	}

	public class GUIStyleState {
		public Texture2D background;
	}
}
