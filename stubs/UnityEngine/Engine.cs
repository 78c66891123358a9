// Stand-in for the engine's player loop and its small services (Application, Time, Screen,
// PlayerPrefs, Camera, Debug). Engine is what a host calls: it registers what builds each scene,
// loads scenes and steps frames. It is not the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Engine {
		// Where sounds, ads, scene loads and script errors are written.
		public static System.Action<string> output = System.Console.WriteLine;
		// What builds scene N: its objects, components and field values.
		public static readonly Dictionary<int, System.Action> scenes = new Dictionary<int, System.Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static int loadedLevel = -1;
		public static bool quitting;

		internal static double now;
		internal static double levelStart;
		internal static int pendingLevel = -1;
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		internal static readonly List<(double at, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();

		// Empties the scene and every store, as at program start.
		public static void Reset(){
			objects.Clear();
			destroying.Clear();
			invokes.Clear();
			Physics.touching.Clear();
			PlayerPrefs.DeleteAll();
			Input.Clear();
			GUI.drawn.Clear();
			GUI.click = null;
			AudioListener.volume = 1;
			now = 0;
			levelStart = 0;
			pendingLevel = -1;
			loadedLevel = -1;
			quitting = false;
		}

		// Destroys every object not kept, resets the level's time and builds scene n.
		public static void LoadLevel(int n){
			Remove(objects.Where(g => !g.kept).ToList());
			pendingLevel = -1;
			GUI.drawn.Clear();
			levelStart = now;
			loadedLevel = n;
			output("scene " + n);
			System.Action build;
			if(scenes.TryGetValue(n, out build)){
				build();
			}
		}

		// The button drawn at this point returns true once, in the next frame.
		public static void Click(float x, float y){
			GUI.click = new Vector2(x, y);
		}

		public static void Run(float seconds){
			int frames = (int)System.Math.Round(seconds / Time.deltaTime);
			for(int i = 0; i < frames && !quitting; i++){
				Step();
			}
		}

		public static void Step(){
			now += Time.deltaTime;
			List<GameObject> live = objects.ToList();
			foreach(GameObject g in live.Where(g => g.active)){
				foreach(Component c in g.components.Where(c => !c.awoken).ToList()){
					c.awoken = true;
					(c as MonoBehaviour)?.Send("Awake");
					AudioSource source = c as AudioSource;
					if(source != null && source.playOnAwake){
						source.Play();
					}
				}
			}
			foreach(MonoBehaviour m in Behaviours(live).Where(m => !m.started)){
				m.started = true;
				m.Send("Start");
			}
			Send(live, "FixedUpdate");
			Physics.Simulate(Time.deltaTime);
			foreach(var call in invokes.Where(c => c.at <= now).OrderBy(c => c.at).ToList()){
				invokes.Remove(call);
				if(!call.target.gameObject.destroyed){
					call.target.Send(call.method);
				}
			}
			Send(live, "Update");
			GUI.drawn.Clear();
			GUI.color = Color.white;
			GUI.backgroundColor = Color.white;
			Send(live, "OnGUI");
			GUI.click = null;
			Input.down.Clear();
			Remove(destroying);
			destroying.Clear();
			if(pendingLevel >= 0){
				LoadLevel(pendingLevel);
			}
		}

		static void Remove(List<GameObject> gone){
			foreach(GameObject g in gone){
				g.destroyed = true;
				objects.Remove(g);
			}
		}

		// Each script of an active, undestroyed object, checked as it is reached.
		static IEnumerable<MonoBehaviour> Behaviours(List<GameObject> live){
			foreach(GameObject g in live){
				foreach(MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()){
					if(g.active && !g.destroyed && m.awoken){
						yield return m;
					}
				}
			}
		}

		static void Send(List<GameObject> live, string message){
			foreach(MonoBehaviour m in Behaviours(live).Where(m => m.started)){
				m.Send(message);
			}
		}
	}

	public static class Application {
		public static bool isEditor { get { return false; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index){
			Engine.pendingLevel = index;
		}

		public static void Quit(){
			Engine.quitting = true;
		}
	}

	public static class Time {
		public static float deltaTime { get { return 0.02f; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.now - Engine.levelStart); } }
	}

	public static class Screen {
		public static int width { get { return 1000; } }
		public static int height { get { return 600; } }
	}

	// Kept while the program runs; a missing key reads 0.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key){
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static void SetInt(string key, int value){
			values[key] = value;
		}

		public static float GetFloat(string key){
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : 0;
		}

		public static void SetFloat(string key, float value){
			values[key] = value;
		}

		public static void DeleteAll(){
			values.Clear();
		}
	}

	public static class Debug {
		public static void Log(object message){
			Engine.output(message.ToString());
		}
	}

	public class Camera : Component {
		public float farClipPlane = 1000;

		// The active camera tagged MainCamera.
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		// The screen's centre lies on the camera's axis; one screen width spans the point's depth.
		public Vector3 ScreenToWorldPoint(Vector3 p){
			Vector3 offset = new Vector3((p.x - Screen.width / 2f) / Screen.width * p.z, (p.y - Screen.height / 2f) / Screen.width * p.z, p.z);
			return transform.position + transform.rotation * offset;
		}
	}
}
