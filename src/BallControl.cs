using UnityEngine;

[System.Serializable]
public class BallControl : MonoBehaviour {
	
	public Transform Parent; 				// Drag a transform here to limit the movement of the Object to that parent's transform
	public Transform Obj;
	public int Radius = 2;
	public float Dist;								//Distance between direction anchor point and current position of the Object
	public Vector3 MousePos;						//To store the position of the mouse/finger
	public Vector3 ScreenMouse;						//To store the position of the Mouse/finger on every frame within the game world
	public Vector3 MouseOffset;						//To border the area within distance from centre, beyond which the object doesn't stay
	
	void Update()
	{
		
		//Input.mousePosition returns the position of the mouse/finger at every frame.
		MousePos= Input.mousePosition;				
		
		//---Camera.main.ScreenToWorldPoint---Used to convert mouse/finger position into a new units with initial camera position as the origin.
		//Note: Object's z position doesn't change. The mouse position converted to a value in Z and subtracted to z of camera position.--JEDI IS LIFE!!!!
		ScreenMouse = Camera.main.ScreenToWorldPoint(new Vector3 (MousePos.x,  MousePos.y, Obj.position.z - Camera.main.transform.position.z));
		// Taken before Obj moves so the clamp direction comes from the raw pointer, not the
		// already clamped position.
		MouseOffset	= (ScreenMouse - Parent.position);				//Assign the positions in screen world to MouseOffset
	
		// X and Y are set in two steps and z is kept, so the object never leaves its plane.
		Obj.position = new Vector3(ScreenMouse.x, Obj.position.y, Obj.position.z);
		Obj.position = new Vector3(Obj.position.x, ScreenMouse.y, Obj.position.z);
		Dist = Vector2.Distance (new Vector2(Obj.position.x,Obj.position.y),new Vector2(Parent.position.x,Parent.position.y));				//To assign the distance as mouse drags with some limits to form a bending
		
		// Clamps the drag to a circle of Radius around Parent in the XY plane only. Example:
		// Radius 2, Parent at (0,0), pointer at (3,4) gives Dist 5, so Obj lands at (1.2,1.6).
		if (Dist > Radius)
		{
			Vector3 offsetDirection = MouseOffset.normalized;
			Obj.position = new Vector3(offsetDirection.x * Radius + Parent.position.x, Obj.position.y, Obj.position.z);
			Obj.position = new Vector3(Obj.position.x, offsetDirection.y * Radius + Parent.position.y, Obj.position.z);
		}
	}
}
