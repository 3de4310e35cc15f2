using UnityEngine;

[System.Serializable]
public class BallScript : MonoBehaviour {

	//Public Objects
	public UnityEngine.GameObject  obj;
	public UnityEngine.GameObject  @object;
	
	//Public variables
	static public bool GameOver;
	public float startWidth=0.1f, endWidth=0.1f;
	static public bool BallRelease;
	public LineRenderer line;
	public MainScript mainS;
	
	//static variables
	static public float force;
	
	public Vector3 v1Pos;
	public float centrX=7, centrY=4;
	public Vector2 cntr = new Vector2 (7,4);
	
	/*Object for ball control script */
	public int Radius = 1;
	public float Dist;								//Distance between direction anchor point and current position of the Object
	public Vector3 MousePos;						//To store the position of the mouse/finger
	public Vector3 ScreenMouse;						//To store the position of the Mouse/finger on every frame within the game world
	public Vector3 MouseOffset;						//To border the area within distance from centre, beyond which the object doesn't stay
	
	/*Touch button variables*/
	public float barDisplay = 0; 									//current progress
	public GUISkin skin;
	public int Swidth = 800;
	public int Sheight = 1280;
	public Texture progressBarEmpty;								//Empty progress Bar
	public Texture progressBarFull;									//Full progress Bar
	public bool setObjNum;									//Check touch working fine with mouse
	public float highPower=100;
	public float mediumPower=50;
	public float lowPower=20;
	public bool barIncrease;										//Check for bar filling animation
	public bool touchBoolean;
	
	/*Audio data*/ 
	public AudioClip SHwall;
	public AudioClip SHcircle;
	public AudioClip Sshoot;
						
	void Awake(){
		// Starts with GameOver true, so touches do nothing until setGameOver(false) is called.
		setGameOver(true);
		
		/*Audio element with PlayerSetting Value*/
		LoadSounds();
		LineRender();
		// Effect volume comes from saved settings and defaults to full (1).
		audio.volume = PlayerPrefs.GetFloat("FxVolume",1);
	}
	
	void LoadSounds(){
		
		SHwall = Resources.Load("Sounds/StrikerHitsWall") as AudioClip;
		SHcircle = Resources.Load("Sounds/StrikerHitsCircle") as AudioClip;
		Sshoot = Resources.Load("Sounds/StrikerShoot") as AudioClip;
	}
	
	void LineRender()
	{		
		// Adds a new LineRenderer every time it runs, so repeated calls stack renderers on this
		// object.
		line = gameObject.AddComponent(typeof(LineRenderer)) as LineRenderer;
		if (line != null)
		{
			line.SetWidth(startWidth, endWidth);		
			line.SetVertexCount(3);
			line.renderer.material.color = Color.black;
			line.renderer.enabled = true;	
		}		
	}
	
	void OnGUI(){
		
	}
	
	/// <summary>
	/// Draws the band as three points: Pillar1, the striker, Pillar2.
	/// </summary>
	void DrawLine()
	{			
		GameObject Pill1, Pill2;
		Pill1 = GameObject.Find("Pillar1");
		Pill2 = GameObject.Find("Pillar2");
		
		if (line != null)
		{
		    line.SetPosition(0,Pill1.transform.position);
		    line.SetPosition(1,@object.transform.position);
		    line.SetPosition(2,Pill2.transform.position);
		}
	}
	
	// Update is called once for every rendered frame
	void Update () {
		
			//For leveling each point possible to hit start
			if(@object.transform.position.x == centrX || @object.transform.position.y == centrY){
				BallRelease=false;			
			}
			//For leveling each point possible to hit end
			
			if (@object.transform.position.x > 40 ||@object.transform.position.y >40) 
				CreatBall();
				
			// Touch input is ignored once GameOver is set or when no object tagged EnemyBalls is
			// left.
			if (GameOver == false && GameObject.FindWithTag("EnemyBalls") != null ){
				foreach(Touch touch in Input.touches){
					
					//Specify Raycast parameters start
					Ray pos =  Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hitS;
					//Specify Raycast parameters end
						
					if(Physics.Raycast( pos, out hitS,100))
					if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved)
					{
						// Velocity is cleared while dragging so physics cannot move the striker
						// away from the finger.
						@object.rigidbody.velocity = new Vector3(0,0,0);
						@object.rigidbody.angularVelocity = new Vector3(0,0,0);
						
						touchBoolean = true;
						
						// Camera-space depth of the world origin, so touch points convert onto the
						// z=0 plane where the striker rests.
						Vector3 ScreenWorldZ = Camera.main.transform.InverseTransformPoint(0,0,0);
						
							Vector3 ScreenWorld = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, ScreenWorldZ.z));
							MouseOffset = ScreenWorld -  (Vector3)cntr;
							
							@object.transform.position = new Vector3(ScreenWorld.x,@object.transform.position.y, @object.transform.position.z);
							@object.transform.position = new Vector3(@object.transform.position.x,ScreenWorld.y, @object.transform.position.z);
							Dist = Vector2.Distance (new Vector2(@object.transform.position.x,@object.transform.position.y),cntr);				//To assign the distance as mouse drags with some limits to form a bending
							if (Dist > Radius)
							{
								// Direction comes from the unclamped touch offset so the striker
								// stays on the rim of the circle. Example: Radius 1, centre (7,4),
								// touch at (10,8) gives (7.6,4.8).
								Vector3 offsetDirection = MouseOffset.normalized;
								@object.transform.position = new Vector3(offsetDirection.x * Radius + centrX,@object.transform.position.y, @object.transform.position.z);
								@object.transform.position = new Vector3(@object.transform.position.x, offsetDirection.y * Radius + centrY, @object.transform.position.z);
							}
							// Keeps the striker from sitting above the centre line, so every pull
							// points downward and every shot goes upward.
							if((centrY-@object.transform.position.y) <= 0)
							{
								@object.transform.position = new Vector3(@object.transform.position.x,centrY, @object.transform.position.z);
							}
							DrawLine();
					}
					
					else if(touch.phase == TouchPhase.Ended && (centrY-@object.transform.position.y) > 0)
					{
						touchBoolean = false;				
						
						/*Play filling sounds here*/
						audio.clip = Sshoot;
						audio.Play();
						
							force = highPower;
							v1Pos = new Vector3(centrX-@object.transform.position.x, centrY-@object.transform.position.y, 0);
							// Pull vector times highPower. Example: striker at (6,3) with centre
							// (7,4) gives (1,1,0)*100, pushing up and right away from the pull.
							@object.rigidbody.AddForce (v1Pos*force);
						
						BallRelease = true;
						// Snaps the middle of the band back to the centre once the striker is
						// launched.
						line.SetPosition(1,new Vector3(centrX,centrY,0));
						
					}
					
					else if(touch.phase == TouchPhase.Ended)
					{
						touchBoolean = false;
					}
				}
			}
	}
	
	public void OnCollisionEnter(UnityEngine.Collision Bam) {
		
		/*Performing while hitting ball*/
		if(Bam.collider.tag == "EnemyBalls")
		{
			/*Hit sounds play*/
			audio.clip = SHcircle;
			audio.Play();
			
			// Any hit on a target resets the striker at once, so a shot scores at most one target.
			CreatBall();
			// N stays null unless a SphereN target was hit, which keeps the destroy below from
			// running for other names.
			object N = null;						//arbitrary value
			
			// Every target hit scores 10, whether or not it gets destroyed.
			MainScript.Points += 10;
			
			/*Use of timers to add popping effect when Ball hits enemy ball*/				
			if(Bam.collider.name == "Sphere1")
			{
				N = Timer1.ScaleDown(Bam.collider.name);
				if(N != null && System.Convert.ToDouble(N) == 0)
				Destroy(GameObject.Find("Timer1"));					//Destory timer as ball got terminated
			}
			
			if(Bam.collider.name == "Sphere2")
			{
				N = Timer2.ScaleDown(Bam.collider.name);
				if(N != null && System.Convert.ToDouble(N) == 0)
				Destroy(GameObject.Find("Timer2"));					//Destory timer as ball got terminated
			}
			
			if(Bam.collider.name == "Sphere3")
			{
				N = Timer3.ScaleDown(Bam.collider.name);
				if(N != null && System.Convert.ToDouble(N) == 0)
				Destroy(GameObject.Find("Timer3"));					//Destory timer as ball got terminated
			}
			
			if(Bam.collider.name == "Sphere4")
			{
				N = Timer4.ScaleDown(Bam.collider.name);
				if(N != null && System.Convert.ToDouble(N) == 0)
				Destroy(GameObject.Find("Timer4"));					//Destory timer as ball got terminated
			}
			
			if(Bam.collider.name == "Sphere5")
			{
				N = Timer5.ScaleDown(Bam.collider.name);
				if(N != null && System.Convert.ToDouble(N) == 0)
				Destroy(GameObject.Find("Timer5"));					//Destory timer as ball got terminated
			}
			
			if(Bam.collider.name == "Sphere6")
			{
				N = Timer6.ScaleDown(Bam.collider.name);
				if(N != null && System.Convert.ToDouble(N) == 0)
				Destroy(GameObject.Find("Timer6"));					//Destory timer as ball got terminated
			}	

			
			/*Destroy the ball here*/
			if(N != null && System.Convert.ToDouble(N) == 0){
				Destroy(Bam.gameObject);
				setObjNum=true;
			}
		}
		else{
			
			/*Hit sounds play*/
			audio.clip = SHwall;
			audio.Play();
		}
		
			
		// Runs after the wall sound, so the bottom wall both plays a sound and resets the striker.
		if(Bam.collider.name == "BottomWall")
			CreatBall();		
	  
	}
	
	
	/*Starting the ball at their initial points*/
	public void CreatBall() {		
	  /*Reset the velocity of the ball*/  
	  BallRelease = false;
	  @object.rigidbody.velocity = new Vector3(0,0,0);
	  @object.rigidbody.angularVelocity = new Vector3(0,0,0);
		
	  // Moves this object's transform, while velocity is cleared on @object; both must be the
	  // striker for the reset to work.
	  gameObject.transform.position = new Vector3(centrX,centrY,0);
	}
	
	
	static public float BallForce(){
		return 1;
	}
	
	static public void setGameOver(bool G){
		GameOver = G;
	}
}
