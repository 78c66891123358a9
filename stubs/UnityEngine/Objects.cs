// Stand-in for the engine's object model (Object, GameObject, Component, MonoBehaviour, Transform):
// only the members the game's scripts and the console host call. It is not the engine.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o){
			if(o == null || o.destroyed){
				return false;
			}
			Component c = o as Component;
			return c == null || !c.gameObject.destroyed;
		}

		// Removed at the end of the frame.
		public static void Destroy(Object o){
			GameObject g = o as GameObject;
			if(g != null){
				Engine.destroying.Add(g);
			}
		}

		public static void DontDestroyOnLoad(Object o){
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			g.kept = true;
		}

		// Copies the object and its components (fields shallow) to that pose in the scene.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			foreach(Component c in source.components.Skip(1)){
				copy.Attach((Component)c.MemberwiseClone());
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if(original is GameObject){
				return (T)(Object)copy;
			}
			return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool kept;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public bool activeSelf { get { return active; } }

		public void SetActive(bool value){
			active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)Attach(new T());
		}

		internal Component Attach(Component c){
			c.gameObject = this;
			c.awoken = false;
			c.started = false;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type){
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag){
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag){
			return Engine.objects.Where(g => g.active && g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool awoken;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public Component GetComponent(string type){
			return gameObject.GetComponent(type);
		}

		public T[] GetComponents<T>() where T : Component {
			return gameObject.GetComponents<T>();
		}
	}

	public class MonoBehaviour : Component {
		static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();

		// Calls the method by name after that much game time, unless the object was destroyed.
		public void Invoke(string methodName, float time){
			Engine.invokes.Add((Engine.now + time - 1e-6, this, methodName));
		}

		// Sends an engine message to the method of that name, public or private, if the script has one.
		internal void Send(string message, params object[] args){
			MethodInfo method;
			System.Type type = GetType();
			if(!messages.TryGetValue((type, message), out method)){
				method = type.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				messages[(type, message)] = method;
			}
			if(method == null){
				return;
			}
			try{
				method.Invoke(this, args);
			}catch(TargetInvocationException e){
				// Like the engine, a script's exception is logged and the frame goes on.
				Debug.Log("error: " + type.Name + "." + message + ": " + e.InnerException);
			}
		}
	}

	public class Transform : Component {
		public Quaternion rotation = Quaternion.identity;
		private Vector3 local;
		private Transform parentTransform;

		// A child keeps its offset from its parent.
		public Vector3 position {
			get { return parentTransform != null ? parentTransform.position + local : local; }
			set { local = parentTransform != null ? value - parentTransform.position : value; }
		}

		public Transform parent {
			get { return parentTransform; }
			set { Vector3 p = position; parentTransform = value; position = p; }
		}

		public void Rotate(float x, float y, float z){
			rotation = rotation * Quaternion.Euler(x, y, z);
		}

		public void Translate(Vector3 v){
			position += rotation * v;
		}

		public void LookAt(Transform target){
			rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
		}
	}
}
