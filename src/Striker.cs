using UnityEngine;

public class Striker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Runs after every Update, so the object ends each frame at 90 degrees about X whatever
		// turned it.
		transform.rotation = Quaternion.Euler (90, 0, 0); }
}
