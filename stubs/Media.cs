// Stand-in for the Unity engine's sound, art and rendering parts (AudioSource, AudioClip, Texture,
// TextMesh, Renderer, LineRenderer, Material, Resources), written from how the scripts call them; not
// the engine itself. Nothing is drawn or heard: the host's screen listing shows them.
using System;
using System.IO;

namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public float volume = 1;
		public AudioClip clip;

		public void Play(){
			Host.sounds.Add(clip != null ? clip.name : "(no clip)");
		}
	}

	public class Texture : Object {
		public int width;
		public int height;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Material {
		public Color color;
	}

	public class Renderer : Component {
		public Material material = new Material();
		public bool enabled = true;
	}

	public class LineRenderer : Renderer {
		internal float startWidth, endWidth;
		internal Vector3[] positions = new Vector3[0];

		public void SetWidth(float start, float end){
			startWidth = start;
			endWidth = end;
		}

		public void SetVertexCount(int count){
			Array.Resize(ref positions, count);
		}

		public void SetPosition(int index, Vector3 position){
			positions[index] = position;
		}
	}

	public static class Resources {
		// A prefab that the host registered under the path, else Resources/<path>.png as a Texture or
		// .wav as an AudioClip, else null.
		public static Object Load(string path){
			if(Host.prefabs.ContainsKey(path))
				return Host.prefabs[path];
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if(File.Exists(file + ".png")){
				byte[] head = new byte[24];
				using(FileStream s = File.OpenRead(file + ".png"))
					s.ReadExactly(head);
				return new Texture { name = path, width = Number(head, 16), height = Number(head, 20) };
			}
			if(File.Exists(file + ".wav"))
				return new AudioClip { name = path };
			return null;
		}

		static int Number(byte[] b, int at){
			return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
		}
	}
}
