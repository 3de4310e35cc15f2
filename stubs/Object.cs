// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour), written from how the scripts call it; not the engine itself.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public static implicit operator bool(Object o){
			return (object)o != null;
		}

		// Removed from the scene at the end of the frame.
		public static void Destroy(Object obj){
			GameObject go = obj as GameObject;
			if(go != null)
				Host.destroyed.Add(go);
		}

		// Clones the object with its components; fields that pointed at the original or its
		// components point at the clone's.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			Dictionary<object, Component> copies = new Dictionary<object, Component>();
			copies[source.transform] = clone.transform;
			foreach(Component c in source.components)
				if(c != source.transform){
					Component copy = (Component)c.MemberwiseClone();
					copy.gameObject = clone;
					clone.components.Add(copy);
					copies[c] = copy;
				}
			clone.transform.localScale = source.transform.localScale;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach(Component c in clone.components)
				for(Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)){
						object value = f.GetValue(c);
						if(value == source)
							f.SetValue(c, clone);
						else if(value is Component && copies.ContainsKey(value))
							f.SetValue(c, copies[value]);
					}
			clone.Wake();
			return clone;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool live;

		// Joins the live scene, unless the host is making a prefab.
		public GameObject(string name){
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			live = !Host.prefabMode;
			if(live)
				Host.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }

		public static GameObject Find(string name){
			return Host.objects.Find(go => go.name == name);
		}

		public static GameObject FindWithTag(string tag){
			return Host.objects.Find(go => go.tag == tag);
		}

		public Component GetComponent(Type type){
			return components.Find(c => type.IsInstanceOfType(c));
		}

		// A live object's new behaviour wakes at once, unless its scene is still being built.
		public Component AddComponent(Type type){
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if(live && !Host.building)
				Host.Send(c, "Awake");
			return c;
		}

		internal void Wake(){
			if(live && !Host.building)
				Host.SendAll(this, "Awake");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return (Renderer)gameObject.GetComponent(typeof(Renderer)); } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 InverseTransformPoint(float x, float y, float z){
			Vector3 p = rotation.inverse * (new Vector3(x, y, z) - position);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}
	}
}
