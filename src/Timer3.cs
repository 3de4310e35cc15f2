using UnityEngine;

/// <summary>
/// Runs a clock tied to the object named Sphere3 and grows or shrinks that object's x and y scale.
/// The static bTime starts at MaxTime, so the first frame pushes it just past the limit and Update
/// stops advancing it. After that it moves only once ScaleDown shrinks the object and subtracts 5.
/// Climbing back takes about five seconds, and every 4.5 seconds of it ScaleObject enlarges the
/// object by 1.
/// </summary>
public class Timer3 : MonoBehaviour {
	public static float bTime;
	public TextMesh ballTime3;
	public float MaxTime=20;
	public float timer;
	public float MaxScale=5;
	
	public static float TLastCall;
	public string BallName= "Sphere3";
	// Use this for initialization
	void Awake () {
		bTime= MaxTime;
	}
	void Start () {
		// Shows the unrounded starting value; rounding happens in Update only while the clock
		// runs.
		ballTime3.text = bTime+"";
	}
	
	void Update () {
		
		if( bTime<=MaxTime && bTime>0){
			bTime += Time.deltaTime;
			TLastCall += Time.deltaTime;
			float roundTime=Mathf.Round (bTime);
			ballTime3.text = roundTime + "";
			
			// Reset after each growth so the next one needs another full 4.5 seconds; outside the
			// running range it is held at 0.
			if (TLastCall >= 4.5f) {
				ScaleObject (BallName);	
				TLastCall=0;
			}
			
		} else
			TLastCall = 0;
		
	}
	
	public static float ScaleDown(string name) {
		GameObject target = GameObject.Find (name);
		Debug.Log ("Before" + target.transform.localScale.y);
		
		float bf = BallScript.BallForce ();
		float temp = (target.transform.localScale.x -bf);
		
		//Slider image is going down
		target.transform.localScale = new Vector3 (temp , target.transform.localScale.y, target.transform.localScale.z);
		temp = (target.transform.localScale.y ) -bf ;
		target.transform.localScale = new Vector3 (target.transform.localScale.x, temp, target.transform.localScale.z);
		
		bTime-=5;
		
		if(target.transform.localScale.x<=1){
			return 0;
		}else
			return 1;	
	}
	public void ScaleObject(string name) {
		//while powerslider is going up
		GameObject target = GameObject.Find (name);
		
		if (target.transform.localScale.x <= MaxScale) {
			float temp = (target.transform.localScale.x + 1);
			target.transform.localScale = new Vector3 (temp, target.transform.localScale.y, target.transform.localScale.z);
			temp = (target.transform.localScale.y + 1);
			target.transform.localScale = new Vector3 (target.transform.localScale.x, temp, target.transform.localScale.z);
		}
	}
}
