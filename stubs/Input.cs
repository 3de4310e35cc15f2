// Stand-in for the Unity engine's input, time and player services (Input, Touch, TouchPhase, KeyCode,
// Time, Screen, Application, PlayerPrefs, Debug), written from how the scripts call them; not the
// engine itself. What they read comes from the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static Touch[] touches { get { return Host.touches; } }
		public static Vector3 mousePosition { get { return Host.mouse; } }

		public static bool GetKeyDown(KeyCode key){
			return Host.key == key;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return Host.step * timeScale; } }
	}

	public static class Screen {
		public static int width { get { return Host.screenWidth; } }
		public static int height { get { return Host.screenHeight; } }
	}

	public static class Application {
		public static string loadedLevelName { get { return Host.scene; } }

		// Loads after the frame; a scene the host does not know is an error and nothing loads.
		public static void LoadLevel(string name){
			if(Host.scenes.ContainsKey(name))
				Host.pendingLoad = name;
			else
				Host.logs.Add("error: no scene named '" + name + "'");
		}

		public static void Quit(){
			Host.quit = true;
		}
	}

	public static class Debug {
		public static void Log(object message){
			Host.logs.Add("log " + message);
		}
	}

	// Kept in the host's file, written at each set.
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int value){ return values.GetValueOrDefault(key) is int i ? i : value; }
		public static float GetFloat(string key, float value){ return values.GetValueOrDefault(key) is float f ? f : value; }
		public static string GetString(string key){ return GetString(key, ""); }
		public static string GetString(string key, string value){ return values.GetValueOrDefault(key) as string ?? value; }
		public static void SetInt(string key, int value){ Set(key, value); }
		public static void SetFloat(string key, float value){ Set(key, value); }
		public static void SetString(string key, string value){ Set(key, value); }

		static void Set(string key, object value){
			values[key] = value;
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, object> v in values)
				lines.Add((v.Value is int ? "int" : v.Value is float ? "float" : "string") + "\t" + v.Key + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(Host.prefsFile, lines);
		}

		internal static void Read(){
			values.Clear();
			if(File.Exists(Host.prefsFile))
				foreach(string line in File.ReadAllLines(Host.prefsFile)){
					string[] f = line.Split('\t');
					values[f[1]] = f[0] == "int" ? (object)int.Parse(f[2], CultureInfo.InvariantCulture) : f[0] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : f[2];
				}
		}
	}
}
