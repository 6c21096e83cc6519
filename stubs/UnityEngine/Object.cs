// A plain stand-in for the Unity engine, not the engine itself: scene objects, their components
// and the messages the engine sends them, with only the members that src/ and the player call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal static readonly List<GameObject> destroyed = new List<GameObject>();

		/// <summary>
		/// A live copy of the original object with its tag and copies of its components.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			foreach(Component c in source.components){
				if(!(c is Transform)){
					copy.add((Component)c.MemberwiseClone());
				}
			}
			return copy;
		}

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj){
			destroyed.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target){
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		public static readonly List<GameObject> live = new List<GameObject>();
		public string tag = "Untagged";
		public Transform transform;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			live.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)add(new T());
		}

		internal Component add(Component c){
			c.gameObject = this;
			c.started = false;
			components.Add(c);
			c.call("Awake");
			return c;
		}

		public static GameObject FindGameObjectWithTag(string tag){
			return live.FirstOrDefault(o => o.tag == tag);
		}

		/// <summary>
		/// Calls the method of that name on every script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value){
			foreach(Component c in components.ToArray()){
				c.call(methodName, value);
			}
		}

		/// <summary>
		/// Takes the object out of the scene, so that it serves only as an original for Instantiate.
		/// </summary>
		public GameObject AsPrefab(){
			live.Remove(this);
			return this;
		}

		internal void remove(){
			live.Remove(this);
			transform.parent = null;
			for(int i = transform.childCount - 1; i >= 0; i--){
				transform.GetChild(i).gameObject.remove();
			}
		}
	}

	public class Component : Object {
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Engine messages are the scripts' own methods, private ones too, found by name.
		/// </summary>
		internal void call(string message, params object[] args){
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null){
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
			}
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		Vector3 localPosition;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// The world position; a child keeps its offset from its parent.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if(parentTransform != null){
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if(value != null){
					value.children.Add(this);
				}
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index){
			return children[index];
		}
	}

	public class Camera : Component {
		public static Camera main {
			get { return GameObject.live.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Collision {
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }

		public Collision(GameObject other){
			gameObject = other;
		}
	}
}
