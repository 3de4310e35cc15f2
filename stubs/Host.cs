// Stand-in for the Unity player's own side of the engine: the members that only the start and the
// tests use (the scene table, the prefab table, the frame step, the queued input, the screen
// listing, the PlayerPrefs file, the screen size). Not part of the engine that the scripts see.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace UnityEngine {

	public static class Host {
		public class Control {
			public string kind, label, style;
			public Rect rect;
		}

		public static float step = 0.02f;
		public static int screenWidth = 800, screenHeight = 1280;
		public static string prefsFile = "PlayerPrefs.txt";
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		// What the last frame drew, and the sounds and log lines since the last listing.
		public static List<Control> controls = new List<Control>();
		public static List<string> sounds = new List<string>();
		public static List<string> logs = new List<string>();
		public static bool quit;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static bool building, prefabMode, clickTaken;
		internal static string scene, pendingLoad;
		internal static Vector2? click;
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode? key;
		internal static Vector3 mouse;
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		// An object made here is kept out of the scene and never wakes.
		public static GameObject Prefab(Func<GameObject> make){
			prefabMode = true;
			try {
				return make();
			} finally {
				prefabMode = false;
			}
		}

		// A new run: the saved PlayerPrefs, time running, and the scene loaded.
		public static void Start(string name){
			PlayerPrefs.Read();
			Time.timeScale = 1;
			quit = false;
			sounds.Clear();
			logs.Clear();
			Load(name);
		}

		// Input for the next frame, in screen pixels from the top left.
		public static void Click(float x, float y){ click = new Vector2(x, y); }
		public static void Mouse(float x, float y){ mouse = new Vector3(x, screenHeight - y, 0); }
		public static void Key(KeyCode k){ key = k; }

		public static void Touch(float x, float y, TouchPhase phase){
			touches = new Touch[] { new Touch { position = new Vector2(x, screenHeight - y), phase = phase } };
		}

		static void Load(string name){
			pendingLoad = null;
			scene = name;
			objects.Clear();
			building = true;
			scenes[name]();
			building = false;
			foreach(GameObject go in objects.ToArray())
				go.Wake();
		}

		public static void Frame(){
			foreach(GameObject go in objects.ToArray())
				foreach(Component c in go.components.ToArray())
					if(c is MonoBehaviour b && !b.started){
						b.started = true;
						Send(b, "Start");
					}
			Physics.Step();
			Broadcast("Update");
			Broadcast("LateUpdate");
			// OnGUI runs once for each event: Layout, a click's MouseDown and MouseUp, then Repaint.
			clickTaken = false;
			foreach(EventType type in click != null ? new[] { EventType.Layout, EventType.MouseDown, EventType.MouseUp, EventType.Repaint } : new[] { EventType.Layout, EventType.Repaint }){
				Event.current.type = type;
				controls.Clear();
				GUI.Begin();
				Broadcast("OnGUI");
			}
			foreach(GameObject go in destroyed)
				objects.Remove(go);
			destroyed.Clear();
			click = null;
			key = null;
			touches = new Touch[0];
			if(pendingLoad != null)
				Load(pendingLoad);
		}

		static void Broadcast(string message){
			foreach(GameObject go in objects.ToArray())
				foreach(Component c in go.components.ToArray())
					if(c is MonoBehaviour b && b.started)
						Send(b, message);
		}

		internal static void SendAll(GameObject go, string message, params object[] args){
			foreach(Component c in go.components.ToArray())
				Send(c, message, args);
		}

		// Calls the behaviour's method of that name, whatever its access; what it throws is logged.
		internal static void Send(Component c, string message, params object[] args){
			if(!(c is MonoBehaviour))
				return;
			(Type, string) id = (c.GetType(), message);
			if(!messages.ContainsKey(id))
				messages[id] = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			MethodInfo m = messages[id];
			if(m == null)
				return;
			try {
				m.Invoke(c, args);
			} catch(TargetInvocationException e){
				logs.Add("exception in " + c.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}

		// The screen: scene, controls drawn, objects, then the sounds and log lines since the last one.
		public static string Listing(){
			StringBuilder s = new StringBuilder("scene " + scene + "\n");
			foreach(Control c in controls)
				s.Append("  " + c.kind + " \"" + c.label.Replace("\n", "\\n") + "\" " + c.style + " " + c.rect + "\n");
			foreach(GameObject go in objects){
				s.Append("  object " + go.name + " " + go.transform.position + " scale " + go.transform.localScale);
				TextMesh text = (TextMesh)go.GetComponent(typeof(TextMesh));
				if(text != null)
					s.Append(" text \"" + text.text + "\"");
				LineRenderer line = (LineRenderer)go.GetComponent(typeof(LineRenderer));
				if(line != null)
					s.Append(" band " + string.Join(" ", line.positions));
				s.Append("\n");
			}
			foreach(string sound in sounds)
				s.Append("  sound " + sound + "\n");
			foreach(string log in logs)
				s.Append("  " + log + "\n");
			sounds.Clear();
			logs.Clear();
			return s.ToString();
		}
	}
}
