// Stand-in for the Unity engine's physics and camera (Rigidbody, Collider, Collision, Physics, Ray,
// RaycastHit, Camera), written from how the scripts call them; not the engine itself. A collider is
// the box of its object's position ± scale/2; bodies move by their velocity, with no gravity.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;

		public void AddForce(Vector3 force){
			velocity = velocity + force * (Host.step / mass);
		}
	}

	public class Collider : Component {
		internal Vector3 min { get { return transform.position - transform.localScale * 0.5f; } }
		internal Vector3 max { get { return transform.position + transform.localScale * 0.5f; } }

		internal bool Overlaps(Collider other){
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}

		// Distance along the ray to the box, or -1 where the ray misses it.
		internal float Hit(Ray ray){
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z };
			float[] hi = { max.x, max.y, max.z };
			float near = 0, far = float.MaxValue;
			for(int i = 0; i < 3; i++){
				if(d[i] == 0){
					if(o[i] < lo[i] || o[i] > hi[i])
						return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction){
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance){
			hit = new RaycastHit();
			foreach(GameObject go in Host.objects){
				Collider c = (Collider)go.GetComponent(typeof(Collider));
				float t = c != null ? c.Hit(ray) : -1;
				if(t >= 0 && t <= distance && (hit.collider == null || t < hit.distance)){
					hit.collider = c;
					hit.distance = t;
				}
			}
			return hit.collider != null;
		}

		// Moves every body, then tells both objects when a body's box starts to overlap another's.
		internal static void Step(){
			foreach(GameObject go in Host.objects.ToArray()){
				Rigidbody body = go.rigidbody;
				if(body == null)
					continue;
				go.transform.position = go.transform.position + body.velocity * Time.deltaTime;
				Collider mine = (Collider)go.GetComponent(typeof(Collider));
				if(mine == null)
					continue;
				foreach(GameObject other in Host.objects.ToArray()){
					Collider theirs = (Collider)other.GetComponent(typeof(Collider));
					if(theirs == null || theirs == mine)
						continue;
					if(!mine.Overlaps(theirs))
						touching.Remove((mine, theirs));
					else if(touching.Add((mine, theirs))){
						Host.SendAll(go, "OnCollisionEnter", new Collision { collider = theirs });
						Host.SendAll(other, "OnCollisionEnter", new Collision { collider = mine });
					}
				}
			}
		}
	}

	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go != null ? (Camera)go.GetComponent(typeof(Camera)) : null;
			}
		}

		// Orthographic, looking along +z: the screen's height spans twice orthographicSize.
		public Vector3 ScreenToWorldPoint(Vector3 p){
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}

		public Ray ScreenPointToRay(Vector3 p){
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1));
		}
	}
}
