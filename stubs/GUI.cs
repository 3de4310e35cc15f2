// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUILayout, GUILayoutOption, GUIStyle,
// GUISkin, Event), written from how the scripts call it; not the engine itself. Nothing is drawn: every
// control is recorded with its screen rectangle, and the host's queued click presses the first
// button that holds it.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum EventType { Layout, MouseDown, MouseUp, Repaint }

	// The event that the current OnGUI pass handles.
	public class Event {
		public static Event current = new Event();
		public EventType type;
	}

	public class GUIStyle {
		public string name = "";
		public int fontSize;

		public static implicit operator GUIStyle(string name){
			return new GUIStyle { name = name };
		}
	}

	public class GUISkin {
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle horizontalSlider = new GUIStyle { name = "horizontalslider" };
		public GUIStyle horizontalSliderThumb = new GUIStyle { name = "horizontalsliderthumb" };
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin = new GUISkin();
		public static bool enabled = true;
		static List<Vector2> groups = new List<Vector2>();

		internal static void Begin(){
			matrix = Matrix4x4.identity;
			enabled = true;
			groups.Clear();
		}

		public static void BeginGroup(Rect r){
			Vector2 at = groups.Count > 0 ? groups[groups.Count - 1] : new Vector2(0, 0);
			groups.Add(new Vector2(at.x + r.x, at.y + r.y));
		}

		public static void EndGroup(){
			groups.RemoveAt(groups.Count - 1);
		}

		public static void DrawTexture(Rect r, Texture image){
			if(image == null)
				throw new ArgumentNullException("image");
			Record("Texture", image.name, null, r);
		}

		public static bool Button(Rect r, string text, GUIStyle style){
			return Press("Button", text, style, r);
		}

		public static float HorizontalSlider(Rect r, float value, float left, float right, GUIStyle slider, GUIStyle thumb){
			Rect s = Record("Slider", Mathf.Text(value), slider, r);
			if(!Take(s))
				return value;
			return left + (right - left) * Math.Clamp((Host.click.Value.x - s.x) / s.width, 0, 1);
		}

		internal static bool Press(string kind, string label, GUIStyle style, Rect r){
			return Take(Record(kind, label, style, r)) && enabled;
		}

		// The frame's click goes, on its MouseUp pass, to the first control that holds it.
		static bool Take(Rect s){
			if(Event.current.type != EventType.MouseUp || Host.clickTaken || !s.Contains(Host.click.Value))
				return false;
			Host.clickTaken = true;
			return true;
		}

		// Groups, then the matrix, give the control's screen rectangle.
		static Rect Record(string kind, string label, GUIStyle style, Rect r){
			Vector2 at = groups.Count > 0 ? groups[groups.Count - 1] : new Vector2(0, 0);
			Vector3 a = matrix.MultiplyPoint(new Vector3(at.x + r.x, at.y + r.y, 0));
			Vector3 b = matrix.MultiplyPoint(new Vector3(at.x + r.x + r.width, at.y + r.y + r.height, 0));
			Rect s = new Rect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Abs(b.x - a.x), Math.Abs(b.y - a.y));
			Host.controls.Add(new Host.Control { kind = kind, label = label, style = style != null ? style.name : "", rect = s });
			return s;
		}
	}

	public class GUILayoutOption {
		internal float height;
	}

	// Plain flow: a horizontal places its controls left to right, a vertical top to bottom.
	public static class GUILayout {
		class Flow {
			public bool across;
			public float x, y, width, height;
		}
		static List<Flow> flows = new List<Flow>();

		public static void BeginArea(Rect r){
			GUI.BeginGroup(r);
			flows.Add(new Flow());
		}

		public static void EndArea(){
			flows.RemoveAt(flows.Count - 1);
			GUI.EndGroup();
		}

		public static void BeginVertical(){ Begin(false); }
		public static void BeginHorizontal(){ Begin(true); }
		public static void EndVertical(){ End(); }
		public static void EndHorizontal(){ End(); }

		static void Begin(bool across){
			Rect at = Place(0, 0);
			flows.Add(new Flow { across = across, x = at.x, y = at.y });
		}

		static void End(){
			Flow f = flows[flows.Count - 1];
			flows.RemoveAt(flows.Count - 1);
			Place(f.width, f.height);
		}

		// The next place in the current flow, which grows by the given size.
		static Rect Place(float width, float height){
			Flow f = flows[flows.Count - 1];
			Rect r = f.across ? new Rect(f.x + f.width, f.y, width, height) : new Rect(f.x, f.y + f.height, width, height);
			f.width = f.across ? f.width + width : Math.Max(f.width, width);
			f.height = f.across ? Math.Max(f.height, height) : f.height + height;
			return r;
		}

		public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options){
			float height = image.height;
			foreach(GUILayoutOption o in options)
				height = o.height;
			return GUI.Press("Button", image.name, style, Place(image.width, height));
		}

		public static GUILayoutOption Height(float height){
			return new GUILayoutOption { height = height };
		}
	}
}
