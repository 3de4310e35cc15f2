/*
 * Runs one level of a timed ball game. Awake resets the static round state, loads sounds and
 * textures from Resources, and spawns the background music and the striking ball. OnGUI then
 * drives the round: each pass scales the layout from a fixed 800 by 1280 canvas, treats the
 * absence of any object tagged EnemyBalls as a win and a clock below zero as a fail, counts the
 * clock down, and draws the matching popup under the HUD. Progress is kept in PlayerPrefs: the
 * best score under the scene name, a star count under the getLevel label, and an "Open" marker for
 * each cleared level. Pausing, from Escape in Update or the on-screen button, sets Time.timeScale
 * to 0, and the pause popup's buttons set it back to 1.
 */
using UnityEngine;
using System;

[Serializable]
public class MainScript : MonoBehaviour {
    	/// <summary>
    	/// Nothing here assigns StrikeBall; CreatBall instantiates it at a fixed position.
    	/// </summary>
    	public GameObject StrikeBall;
    	public GameObject BgSound;

		public GUISkin guiSkin;

		public float timeLeft;

		/// <summary>
		/// width and height form the virtual canvas that every GUI rectangle is laid out in.
		/// AutoResize stretches it to the real screen, so changing them moves every element that is
		/// positioned from the edges or the centre.
		/// </summary>
		public int width = 800;
		public int height =1280;

		public static int objNum;

		/// <summary>
		/// timer is static, so it outlives a scene load. Awake copies Maxtime into it on every
		/// level load, and OnGUI counts it down in seconds. The fail check, the clock display and
		/// the star rating all read it.
		/// </summary>
		public static float timer = 60;
		public static float Maxtime =60;

		public float timeX;
		public float timeY;

		public TextMesh dTimer;

		//Score for level
		public static int Points=0;
		/// <summary>
		/// Holds the stored best for the current scene. It is read in Awake and only ever raised by
		/// SaveScore.
		/// </summary>
		public static int HighScore=0;

		//Gui Textures
		public Texture scoreTexture;
		public Texture timeTexture;
		public Texture bestTexture;

		/// <summary>
		/// Stays false until the 播放 button in LevelStart is pressed. Escape and the resume button
		/// behave differently on either side of that moment.
		/// </summary>
		public static bool GameStart=false;

		public Texture PopUpBg;

		public Texture bRetry;
		public Texture bStart;
		public Texture bBack;
		public Texture bNext;

		public Texture Star;
		public Texture eStar; // empty star
		public Texture eDStar; //start with some color

		public Texture bMenu;
		public Texture bPlay;
		public Texture OpacityBg;

		/// <summary>
		/// A one-shot latch. The first OnGUI pass that sees the level cleared saves the score,
		/// unlocks the marker and plays a sound, then clears the latch so later passes only redraw
		/// the popup.
		/// </summary>
		public bool nextLevelBolean=true;
		/// <summary>
		/// Set by LoadNext when there is no later scene. While it is true, OnGUI skips the win and
		/// fail checks and the clock, and shows MoreLevels instead.
		/// </summary>
		public bool finalLevel= false;
		/// <summary>
		/// Chooses between the unlock popup and the win popup. UnlockNextLevel sets it only the
		/// first time a level's marker is written, and the 行 button in LevelUnlock clears it.
		/// </summary>
		public bool newLevelUnlock = false;

		//Sounds
		public AudioSource GameSounds;
		public AudioClip LevelFailSound;
		public AudioClip LevelClearSound;
		/// <summary>
		/// Lets the fail sound play once per round. LoadSounds arms it, and both the win branch and
		/// the fail branch of OnGUI disarm it.
		/// </summary>
		public bool soundPlay= false;
		public bool GamePaused = false;
		public AudioClip SMenu; 
		public AudioClip SlevelUnlock;

	virtual public void Awake ()       {
		
		// CreatBall instantiates this prefab, so this load has to happen before that call further
		// down in Awake.
		BgSound = (GameObject)Resources.Load("BGSound/MainBgSound");
		
		nextLevelBolean=true;
		GameStart=false;
		finalLevel = false;
		newLevelUnlock =false;
		
		//Game over flag
		BallScript.setGameOver(true);

		// Initialize Time
		for(int i=6;i>=0;i--)
		if(GameObject.Find("Sphere"+i))
		{
			// Counting down from 6, only spheres that exist in the scene are handled. Each SphereN
			// needs a matching TimerN object, which is moved onto the sphere. Because the loop
			// runs downward, dTimer ends up holding the label of the lowest-numbered sphere
			// present.
			GameObject Ball = GameObject.Find("Sphere"+i);
			
			// Create Time
			GameObject ballTimer = GameObject.Find("Timer"+i);
			ballTimer.transform.position = Ball.transform.position;
			dTimer = (TextMesh)ballTimer.GetComponent(typeof(TextMesh));
		}
		// Static state survives scene loads, so it is reset here on every Awake. With a Maxtime of
		// 60, the clock restarts at 60 and Points at 0.
		timer = Maxtime;
		// The best score is keyed by the scene name and defaults to 0 on a first play.
		HighScore = PlayerPrefs.GetInt(Application.loadedLevelName,0);
		Points=0;
		

		// LoadTextures fills the textures that every OnGUI pass dereferences, so Awake has to
		// finish before the first GUI event.
		CreatBall ();
		LoadTextures ();
		LoadSounds ();
	}

	virtual public void LoadSounds() {
		// Arms the one-time fail sound for this round.
		soundPlay = true;
		LevelFailSound = (AudioClip)Resources.Load("Sounds/LevelFailed");
		LevelClearSound = (AudioClip)Resources.Load("Sounds/LevelCleared");	
		SMenu= (AudioClip)Resources.Load("Sounds/MenuSelect");
		SlevelUnlock= (AudioClip)Resources.Load("Sounds/NewLevelOpens");

	}
	
	virtual public void LoadTextures() {
		
		scoreTexture = (Texture)Resources.Load("GamePlayImg/Score");
		timeTexture = (Texture)Resources.Load("GamePlayImg/Time");
		bestTexture = (Texture)Resources.Load("GamePlayImg/BestScore");
		PopUpBg = (Texture)Resources.Load("GamePlayImg/BGPopUp");
		
		// All four button textures load the same image. Only their width and height feed the popup
		// layouts; the buttons themselves are drawn with guiSkin styles.
		bRetry = (Texture)Resources.Load("GamePlayImg/bNormal");
		bNext = (Texture)Resources.Load("GamePlayImg/bNormal");
		bMenu = (Texture)Resources.Load("GamePlayImg/bNormal");
		bPlay = (Texture)Resources.Load("GamePlayImg/bNormal");
		
		eStar = (Texture)Resources.Load("GamePlayImg/eStar");
		// eDStar and Star load the same image. YouWinPopUp draws eDStar for earned stars and eStar
		// for the rest.
		eDStar = (Texture)Resources.Load("GamePlayImg/Star");
		Star = (Texture)Resources.Load("GamePlayImg/Star");
		OpacityBg = (Texture)Resources.Load("GamePlayImg/OpacityBg");

	}

	virtual public void Update () {
		
		// During play, Escape passes true to BallScript.setGameOver, raises GamePaused so OnGUI
		// shows Paused, and sets timeScale to 0, which makes Time.deltaTime 0 and stops the clock.
		// Before 播放, Escape instead leaves for LevelSelection, restoring timeScale first because
		// Unity keeps that value across scene loads.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(GameStart)
			{
				BallScript.setGameOver(true);
				GamePaused = true;
				Time.timeScale =0;
			}
			else
			{
				Time.timeScale =1;
				Application.LoadLevel("LevelSelection");		
			}
		}		
	}
	
	virtual public void OnGUI()
	{
		// Must run first in each OnGUI pass so that every rectangle drawn after it is scaled.
		AutoResize(width, height);
		
		// The on-screen pause button sits at (650, 1130) on the canvas and does the same as Escape
		// during play. It is drawn and active even before the round starts.
		if(GUI.Button(new Rect(width - 150, height - 150, 96, 96), "", guiSkin.customStyles[14] )){
			BallScript.setGameOver(true);
			GamePaused = true;
			Time.timeScale =0;
		}
		
		// Cleared means no object tagged EnemyBalls is left. The GamePaused test hides the result
		// popup while the pause popup is up.
		if((GameObject.FindWithTag("EnemyBalls")==null) &&(!finalLevel &&(!GamePaused)))
		{
			if(nextLevelBolean)
			{
				// SaveScore runs before the popup reads the star count, so YouWinPopUp shows this
				// round's rating, or a better one saved earlier.
				SaveScore(Points);	
				UnlockNextLevel();
				if(newLevelUnlock){
					audio.clip = SlevelUnlock;
					audio.Play();
				}
				else{
					audio.clip = LevelClearSound;
					audio.Play();
				}
				soundPlay = false;
				nextLevelBolean=false;
			}
			// newLevelUnlock was just set by UnlockNextLevel. Once the unlock popup's button
			// clears it, the next pass falls through to the win popup.
			if(newLevelUnlock)
				LevelUnlock();
			else
				YouWinPopUp();
		}
		else if((timer <0) &&(!finalLevel &&(!GamePaused)))
		{
			// A fail needs enemies still present, because the win branch is tested first. The
			// popup is redrawn on every pass, while the sound and the game-over call fire only
			// once, gated by soundPlay.
			LevelFail();
			if(soundPlay){
				BallScript.setGameOver(true);
				audio.clip = LevelFailSound;
				audio.Play();
				soundPlay =false;
			}
			
		}			
		
		String minutes;
		String seconds;
		
		// The clock runs only while time remains, enemies exist and the final screen is not up;
		// otherwise the HUD shows 00:00.
		if((timer >0) &&(GameObject.FindWithTag("EnemyBalls") != null) &&!finalLevel)
		{
			// Before 播放, the start popup is drawn and the clock holds. After it, the clock drops
			// only on Repaint, because Unity calls OnGUI for layout and input events too and would
			// otherwise subtract deltaTime several times per frame. While paused, a deltaTime of 0
			// keeps it still.
			if(!GameStart &&(!GamePaused))
				LevelStart();
			else if(Event.current.type == EventType.Repaint)
				timer -= Time.deltaTime;
			// Example: a timer of 75.4 gives "01" and "15". At the start, a timer of 60 shows
			// 01:00.
			minutes = Mathf.Floor(timer / 60).ToString("00");
			seconds = Mathf.Floor(timer % 60).ToString("00");
		}
		else {
			minutes = "00";
			seconds = "00";
		}

		// Popups are drawn before the HUD, so the HUD elements below are painted on top wherever
		// they overlap.
		if(GamePaused)
			Paused();
		if(finalLevel)
			MoreLevels();
		
		// Drawn with GUI.Button to get the skin style. The click result is discarded, so these act
		// as labels.
		GUI.DrawTexture(new Rect(0, 0, scoreTexture.width, scoreTexture.height), scoreTexture);
		GUI.Button(new Rect(0 , 0,  scoreTexture.width, scoreTexture.height),(""+Points+"点"),	guiSkin.customStyles[2]);
		
		//Time btn
		GUI.DrawTexture(new Rect( scoreTexture.width, 0, timeTexture.width, timeTexture.height), timeTexture);
		GUI.Button(new Rect( scoreTexture.width,0 ,timeTexture.width, timeTexture.height),""+minutes+":"+seconds,		guiSkin.customStyles[0]);
		
		//Best Score
		GUI.DrawTexture(new Rect(width - bestTexture.width, 0, bestTexture.width, bestTexture.height), bestTexture);
		GUI.Button(new Rect( width- bestTexture.width,0 ,bestTexture.width, bestTexture.height),"最佳: "+HighScore+"点",	guiSkin.customStyles[3]);		
		
		// The click result is discarded here too. The 前锋 banner is 400 by 100, centred at the
		// bottom edge of the canvas.
		GUI.Button(new Rect(width/2 -200, height-100,400, 100),"前锋",guiSkin.customStyles[11]);
		
		
	}
	
	//More Levels to Come Popup Window
	virtual public void MoreLevels()
	{
		// Each popup draws the full-canvas tint, then the panel centred on the canvas. It then
		// opens a group at the panel's corner, so the rectangles inside are relative to the panel.
		GUI.DrawTexture(new Rect(width/2-OpacityBg.width/2, height/2-OpacityBg.height/2, OpacityBg.width, OpacityBg.height), OpacityBg);
		GUI.DrawTexture(new Rect(width/2-PopUpBg.width/2, height/2-PopUpBg.height/2, PopUpBg.width, PopUpBg.height), PopUpBg);
		
		GUI.BeginGroup(new Rect(width/2-PopUpBg.width/2, height/2-PopUpBg.height/2, PopUpBg.width, PopUpBg.height));
		
		// The 行 button clears finalLevel, passes false to BallScript.setGameOver and returns to
		// level selection.
		if(GUI.Button(new Rect(PopUpBg.width/2-(bRetry.width/2) , PopUpBg.height - bRetry.height/2-80, bRetry.width, bRetry.height),"行", guiSkin.customStyles[10])) {  
			audio.clip = SMenu;
			audio.Play();
			finalLevel = false;
			BallScript.setGameOver(false);
			// Restored before loading, as the pause may have stopped time on this screen.
			Time.timeScale =1;
			Application.LoadLevel("LevelSelection");					
		}		
		GUI.Button(new Rect(0, 100, PopUpBg.width, 170),"更多关卡\n即将推出!",	guiSkin.customStyles[12]);
		GUI.enabled = true;
		GUI.EndGroup();
	}//End of MoreLevels
	
	
	
	//Paused Pop up window
	virtual public void Paused()
	{
		GUI.DrawTexture(new Rect(width/2-OpacityBg.width/2, height/2-OpacityBg.height/2, OpacityBg.width, OpacityBg.height), OpacityBg);
		GUI.DrawTexture(new Rect(width/2-PopUpBg.width/2, height/2-PopUpBg.height/2, PopUpBg.width, PopUpBg.height), PopUpBg);
		
		GUI.BeginGroup(new Rect(width/2-PopUpBg.width/2, height/2-PopUpBg.height/2, PopUpBg.width, PopUpBg.height));
		// 放弃 leaves for level selection. timeScale is restored first because the pause set it to
		// 0, and Unity would keep that value in the next scene.
		if(GUI.Button(new Rect(PopUpBg.width/2-bRetry.width -50 , PopUpBg.height - bRetry.height-40, bRetry.width, bRetry.height),"放弃", guiSkin.customStyles[10])) {  
			audio.clip = SMenu;
			audio.Play();
			BallScript.setGameOver(false);
			Time.timeScale =1;
			Application.LoadLevel("LevelSelection");					
		}		
		// 简历 resumes the round by clearing GamePaused and setting timeScale back to 1.
		if(GUI.Button(new Rect(PopUpBg.width/2+50 , PopUpBg.height - bMenu.height- 40, bMenu.width, bMenu.height),"简历", guiSkin.customStyles[10])) {
			audio.clip = SMenu;
			audio.Play();
			// Balls stay stopped before 播放 and once the clock has run out.
			BallScript.setGameOver(!GameStart || timer <0);
			GamePaused =false;
			Time.timeScale =1;
		}				
		GUI.Button(new Rect(0, 70, PopUpBg.width, 170),"游戏暂停!",	guiSkin.customStyles[9]);
		GUI.Button(new Rect(0, 200, PopUpBg.width, 200),"你的分数: "+Points,	guiSkin.customStyles[6]);
		GUI.enabled = true;
		GUI.EndGroup();
	}//End of PAused PopUp
	
	
	
	//Save Score
	virtual public void SaveScore(int score){
		
		// The best score only rises and is stored under the scene name, while the stars below go
		// under the getLevel label. Stars follow the remaining clock: above 40 gives 3, above 30
		// at least 2, and 0 to 30 at least 1, never lowering a saved count. Example: clearing with
		// 35 left after an earlier 3-star run keeps 3. Below zero, nothing is saved.
		if(score > HighScore){
			
			HighScore = score;
			PlayerPrefs.SetInt(Application.loadedLevelName, score);
		}
		//Save it in the name of the that level name
		if(timer > 40)
			PlayerPrefs.SetInt(getLevel(), 3); //3 stars
		else if (timer >30)
			PlayerPrefs.SetInt(getLevel(), Math.Max(2, PlayerPrefs.GetInt(getLevel(), 0))); //2 stars, unless more were saved
		else if (timer >=0)
			PlayerPrefs.SetInt(getLevel(), Math.Max(1, PlayerPrefs.GetInt(getLevel(), 0))); //1 star, unless more were saved

	}
	
	
	//Create Attacking Ball
	virtual public void CreatBall()	{
		// BgSound must already hold the prefab loaded in Awake. The striking ball spawns at (7, 4,
		// 0).
		Instantiate(BgSound, new Vector3(0,0,0), Quaternion.identity);
		Instantiate(StrikeBall, new Vector3(7,4,0), Quaternion.identity);
		// Volumes come from PlayerPrefs, with 1.0 when unset. The lookups come after the
		// Instantiate calls, so an object created just above can be among those FindWithTag
		// searches.
		GameObject gameObjectMusic = GameObject.FindWithTag("BgSound");
		gameObjectMusic.audio.volume= PlayerPrefs.GetFloat("MusicVolume", 1.0f);
		GameObject gameObjectLevel = GameObject.FindWithTag("MainCamera");
		gameObjectLevel.audio.volume= PlayerPrefs.GetFloat("FxVolume", 1.0f);
	
	}
	
	
	//Auto adjust the screen size according to screen size
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		// Maps the canvas onto the real screen with separate x and y scales. On a 1080 by 1920
		// screen the ratio is 1.35 by 1.5, so the pause button at x 650 lands at 877.5 pixels. A
		// screen with another aspect ratio stretches the layout.
		var resizeRatio = new Vector2(
			Screen.width/ (float)screenWidth,
			Screen.height/ (float)screenHeight
			);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}//End of AutoResize
	
	//Unlock the next level
	virtual public void UnlockNextLevel(){
		// For each listed scene, the first clear writes "Open" under the matching LevelN key and
		// raises newLevelUnlock. Later clears rewrite the key but leave the flag alone, because
		// GetString returns the "null" default only while the key is missing. Any scene name not
		// listed here, LevelTwenty included, changes nothing.
		if(Application.loadedLevelName.Equals("LevelOne"))
		{
			if(PlayerPrefs.GetString("Level1","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level1","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelTwo"))
		{
			if(PlayerPrefs.GetString("Level2","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level2","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelThree"))
		{
			if(PlayerPrefs.GetString("Level3","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level3","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelFour"))
		{
			if(PlayerPrefs.GetString("Level4","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level4","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelFive"))
		{
			if(PlayerPrefs.GetString("Level5","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level5","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelSix"))
		{
			if(PlayerPrefs.GetString("Level6","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level6","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelSeven"))
		{
			if(PlayerPrefs.GetString("Level7","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level7","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelEight"))
		{
			if(PlayerPrefs.GetString("Level8","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level8","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelNine"))
		{
			if(PlayerPrefs.GetString("Level9","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level9","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelTen"))
		{
			if(PlayerPrefs.GetString("Level10","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level10","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelEleven"))
		{
			if(PlayerPrefs.GetString("Level11","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level11","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelTwelve"))
		{
			if(PlayerPrefs.GetString("Level12","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level12","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelThirteen"))
		{
			if(PlayerPrefs.GetString("Level13","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level13","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelFourteen"))
		{
			if(PlayerPrefs.GetString("Level14","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level14","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelFifteen"))
		{
			if(PlayerPrefs.GetString("Level15","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level15","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelSixteen"))
		{
			if(PlayerPrefs.GetString("Level16","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level16","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelSeventeen"))
		{
			if(PlayerPrefs.GetString("Level17","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level17","Open");
		}
		else if(Application.loadedLevelName.Equals("LevelEighteen"))
		{
			if(PlayerPrefs.GetString("Level18","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level18","Open");
		}
		else  if(Application.loadedLevelName.Equals("LevelNinteen"))
		{
			if(PlayerPrefs.GetString("Level19","null").Equals("null"))
				newLevelUnlock =true;
			PlayerPrefs.SetString("Level19","Open");
		}
		
	}//End of UnlockNextLevel
	
	//Start the level
	virtual public void LevelStart()
	{
		// Drawn on every OnGUI pass until 播放 is pressed, because OnGUI calls it only while
		// GameStart is false.
		GUI.DrawTexture(new Rect(width/2-OpacityBg.width/2, height/2-OpacityBg.height/2, OpacityBg.width, OpacityBg.height), OpacityBg);
		GUI.DrawTexture(new Rect(width/2-PopUpBg.width/2, height/2-PopUpBg.height/2, PopUpBg.width, PopUpBg.height), PopUpBg);
		
		GUI.BeginGroup(new Rect(width/2-PopUpBg.width/2, height/2-PopUpBg.height/2, PopUpBg.width, PopUpBg.height));
		
		// 播放 sets GameStart, then passes its negation, false, to BallScript.setGameOver.
		if(GUI.Button(new Rect(PopUpBg.width/2-(bPlay.width/2) , PopUpBg.height - bPlay.height-40, bPlay.width, bPlay.height),"播放", guiSkin.customStyles[10])) {
			audio.clip = SMenu;
			audio.Play();
			GameStart = true;
			BallScript.setGameOver(!GameStart);
		}		
		// Shows the getLevel label and the stored best for this scene.
		GUI.Button(new Rect(0, 100, PopUpBg.width, 170),getLevel(),	guiSkin.customStyles[8]);
		GUI.Button(new Rect(0, 200, PopUpBg.width, 200),"最好成绩: "+HighScore,	guiSkin.customStyles[7]);
		GUI.enabled = true;
		GUI.EndGroup();
	}//End of LevelStart
	
	
	virtual public void LevelUnlock()
	{
		GUI.DrawTexture(new Rect(width/2-OpacityBg.width/2, height/2-OpacityBg.height/2, OpacityBg.width, OpacityBg.height), OpacityBg);
		GUI.DrawTexture(new Rect(width/2-PopUpBg.width/2, height/2-PopUpBg.height/2, PopUpBg.width, PopUpBg.height), PopUpBg);
		
		GUI.BeginGroup(new Rect(width/2-PopUpBg.width/2, height/2-PopUpBg.height/2, PopUpBg.width, PopUpBg.height));
		
		// Clearing newLevelUnlock makes the next OnGUI pass show YouWinPopUp instead of this
		// popup.
		if(GUI.Button(new Rect(PopUpBg.width/2-(bPlay.width/2) , PopUpBg.height - bPlay.height-40, bPlay.width, bPlay.height),"行", guiSkin.customStyles[10])) {
			audio.clip = SMenu;
			audio.Play();
			newLevelUnlock = false;
		}		
		// getNextLevel names the level after the current one; for LevelTwenty or an unlisted scene
		// it gives the bare "级别".
		GUI.Button(new Rect(0, 100, PopUpBg.width, 170), getNextLevel()+"\n解锁!",guiSkin.customStyles[13]);
		GUI.enabled = true;
		GUI.EndGroup();
	}// end of LevelUnlock
	
	
	virtual public void LevelFail() {
		
		GUI.DrawTexture(new Rect(width/2-OpacityBg.width/2, height/2-OpacityBg.height/2, OpacityBg.width, OpacityBg.height), OpacityBg);
		GUI.DrawTexture(new Rect(width/2-PopUpBg.width/2, height/2-PopUpBg.height/2, PopUpBg.width, PopUpBg.height), PopUpBg);
		
		GUI.BeginGroup(new Rect(width/2-PopUpBg.width/2, height/2-PopUpBg.height/2, PopUpBg.width, PopUpBg.height));
		// 重试 reloads the same scene, where Awake resets the clock and the score; 菜单 goes to level
		// selection.
		if(GUI.Button(new Rect(PopUpBg.width/2-bRetry.width -50 , PopUpBg.height - bRetry.height-40, bRetry.width, bRetry.height),"重试", guiSkin.customStyles[10])) {	
			audio.clip = SMenu;
			audio.Play();
			Application.LoadLevel (Application.loadedLevelName);
		}		
		if(GUI.Button(new Rect(PopUpBg.width/2+50 , PopUpBg.height - bMenu.height- 40, bMenu.width, bMenu.height),"菜单", guiSkin.customStyles[10])) {
			audio.clip = SMenu;
			audio.Play();
			Application.LoadLevel("LevelSelection");
		}		
		GUI.Button(new Rect(0, 70, PopUpBg.width, 170),"级别失败!",	guiSkin.customStyles[9]);
		GUI.Button(new Rect(0, 200, PopUpBg.width, 200),"你的分数: "+Points,	guiSkin.customStyles[6]);
		GUI.enabled = true;
		GUI.EndGroup();
	}//End of levelFailedPopup
	
	virtual public void YouWinPopUp() {
		GUI.DrawTexture(new Rect(width/2-OpacityBg.width/2, height/2-OpacityBg.height/2, OpacityBg.width, OpacityBg.height), OpacityBg);
		GUI.DrawTexture(new Rect(width/2-PopUpBg.width/2, height/2-PopUpBg.height/2, PopUpBg.width, PopUpBg.height), PopUpBg);
		
		GUI.BeginGroup(new Rect(width/2-PopUpBg.width/2, height/2-PopUpBg.height/2, PopUpBg.width, PopUpBg.height));
		
		// 重试 reloads this scene; 下一个 hands over to LoadNext.
		if(GUI.Button(new Rect(PopUpBg.width/2-bRetry.width -50 , PopUpBg.height - bRetry.height-40, bRetry.width, bRetry.height),"重试", guiSkin.customStyles[10])) {
			audio.clip = SMenu;
			audio.Play();
			Application.LoadLevel (Application.loadedLevelName);
		}		
		if(GUI.Button(new Rect(PopUpBg.width/2+50 , PopUpBg.height - bNext.height- 40, bNext.width, bNext.height),"下一个", guiSkin.customStyles[10])) {
			audio.clip = SMenu;
			audio.Play();
			Debug.Log("Next: Level");
			LoadNext();
		}
		GUI.Button(new Rect(0, 0, PopUpBg.width, 170),"级别清除!!!",	guiSkin.customStyles[5]);
		
		
		// Reads the star count SaveScore wrote this round. Example: 2 draws two filled stars and
		// one empty; 0, or any value other than 1 to 3, draws three empty.
		int stars =PlayerPrefs.GetInt(getLevel(), 0);
		if(stars==3){
			
			// The left star ends 50 units left of the panel's centre, the middle one is centred,
			// and the right one starts 50 units right of centre. All three use eStar's size, so
			// filled and empty stars line up.
			GUI.DrawTexture(new Rect(PopUpBg.width/2-(eStar.width +50)  , 130,eStar.width, eStar.height), eDStar);
			GUI.DrawTexture(new Rect(PopUpBg.width/2-(eStar.width /2)  , 130,eStar.width, eStar.height), eDStar);
			GUI.DrawTexture(new Rect(PopUpBg.width/2+(50)  , 130,eStar.width, eStar.height), eDStar);
			
		}
		else if (stars ==2){
			GUI.DrawTexture(new Rect(PopUpBg.width/2-(eStar.width +50)  , 130,eStar.width, eStar.height), eDStar);
			GUI.DrawTexture(new Rect(PopUpBg.width/2-(eStar.width /2)  , 130,eStar.width, eStar.height), eDStar);
			GUI.DrawTexture(new Rect(PopUpBg.width/2+(50)  , 130,eStar.width, eStar.height), eStar);
			
		}
		else if (stars ==1){
			GUI.DrawTexture(new Rect(PopUpBg.width/2-(eStar.width +50)  , 130,eStar.width, eStar.height), eDStar);
			GUI.DrawTexture(new Rect(PopUpBg.width/2-(eStar.width /2)  , 130,eStar.width, eStar.height), eStar);
			GUI.DrawTexture(new Rect(PopUpBg.width/2+(50)  , 130,eStar.width, eStar.height), eStar);			
		}
		else {
			GUI.DrawTexture(new Rect(PopUpBg.width/2-(eStar.width +50)  , 130,eStar.width, eStar.height), eStar);
			GUI.DrawTexture(new Rect(PopUpBg.width/2-(eStar.width /2)  , 130,eStar.width, eStar.height), eStar);
			GUI.DrawTexture(new Rect(PopUpBg.width/2+(50)  , 130,eStar.width, eStar.height), eStar);						
		}
		//Points
		GUI.Button(new Rect(0, 160, PopUpBg.width, 200),"你的分数: "+Points,	guiSkin.customStyles[6]);
		GUI.Button(new Rect(0, 230, PopUpBg.width, 200),"最佳: "+HighScore,	guiSkin.customStyles[7]);
		
		GUI.enabled = true;
		GUI.EndGroup();
	}//End of YouWinPopUp
	
	
	/// <summary>
	/// Each listed scene loads its successor. LevelTwenty has none, so it sets finalLevel, and the
	/// next OnGUI pass replaces the win popup with MoreLevels. Any other scene name does nothing.
	/// </summary>
	virtual public void LoadNext()
	{
		Debug.Log("Next: Level");
		if(Application.loadedLevelName.Equals("LevelOne"))
			Application.LoadLevel ("LevelTwo");
		else if(Application.loadedLevelName.Equals("LevelTwo"))
			Application.LoadLevel ("LevelThree");
		else if(Application.loadedLevelName.Equals("LevelThree"))
			Application.LoadLevel ("LevelFour");
		else if(Application.loadedLevelName.Equals("LevelFour"))
			Application.LoadLevel ("LevelFive");
		else if(Application.loadedLevelName.Equals("LevelFive"))
			Application.LoadLevel ("LevelSix");
		else if(Application.loadedLevelName.Equals("LevelSix"))
			Application.LoadLevel ("LevelSeven");
		else if(Application.loadedLevelName.Equals("LevelSeven"))
			Application.LoadLevel ("LevelEight");
		else if(Application.loadedLevelName.Equals("LevelEight"))
			Application.LoadLevel ("LevelNine");
		else if(Application.loadedLevelName.Equals("LevelNine"))
			Application.LoadLevel ("LevelTen");
		else if(Application.loadedLevelName.Equals("LevelTen"))
			Application.LoadLevel ("LevelEleven");
		else if(Application.loadedLevelName.Equals("LevelEleven"))
			Application.LoadLevel ("LevelTwelve");
		else if(Application.loadedLevelName.Equals("LevelTwelve"))
			Application.LoadLevel ("LevelThirteen");
		else if(Application.loadedLevelName.Equals("LevelThirteen"))
			Application.LoadLevel ("LevelFourteen");
		else if(Application.loadedLevelName.Equals("LevelFourteen"))
			Application.LoadLevel ("LevelFifteen");
		else if(Application.loadedLevelName.Equals("LevelFifteen"))
			Application.LoadLevel ("LevelSixteen");
		else if(Application.loadedLevelName.Equals("LevelSixteen"))
			Application.LoadLevel ("LevelSeventeen");
		else if(Application.loadedLevelName.Equals("LevelSeventeen"))
			Application.LoadLevel ("LevelEighteen");
		else if(Application.loadedLevelName.Equals("LevelEighteen"))
			Application.LoadLevel ("LevelNinteen");
		else if(Application.loadedLevelName.Equals("LevelNinteen"))
			Application.LoadLevel ("LevelTwenty");
		else if(Application.loadedLevelName.Equals("LevelTwenty"))
			finalLevel= true;
			
	}//End of LoadNext
	
	
	/// <summary>
	/// The returned label is shown in popups and also serves as the PlayerPrefs key for stars. Any
	/// unlisted scene gets the bare "级别", so all such scenes share one star key.
	/// </summary>
	virtual public String getLevel()
	{
		if(Application.loadedLevelName.Equals("LevelOne"))
			return"级别 1";
		else if(Application.loadedLevelName.Equals("LevelTwo"))
			return"级别 2";
		else if(Application.loadedLevelName.Equals("LevelThree"))
			return"级别 3";
		else if(Application.loadedLevelName.Equals("LevelFour"))
			return"级别 4";
		else if(Application.loadedLevelName.Equals("LevelFive"))
			return"级别 5";
		else if(Application.loadedLevelName.Equals("LevelSix"))
			return"级别 6";
		else if(Application.loadedLevelName.Equals("LevelSeven"))
			return"级别 7";
		else if(Application.loadedLevelName.Equals("LevelEight"))
			return"级别 8";
		else if(Application.loadedLevelName.Equals("LevelNine"))
			return"级别 9";
		else if(Application.loadedLevelName.Equals("LevelTen"))
			return"级别 10";
		else if(Application.loadedLevelName.Equals("LevelEleven"))
			return"级别 11";
		else if(Application.loadedLevelName.Equals("LevelTwelve"))
			return"级别 12";
		else if(Application.loadedLevelName.Equals("LevelThirteen"))
			return"级别 13";
		else if(Application.loadedLevelName.Equals("LevelFourteen"))
			return"级别 14";
		else if(Application.loadedLevelName.Equals("LevelFifteen"))
			return"级别 15";
		else if(Application.loadedLevelName.Equals("LevelSixteen"))
			return"级别 16";
		else if(Application.loadedLevelName.Equals("LevelSeventeen"))
			return"级别 17";
		else if(Application.loadedLevelName.Equals("LevelEighteen"))
			return"级别 18";
		else if(Application.loadedLevelName.Equals("LevelNinteen"))
			return"级别 19";
		else if(Application.loadedLevelName.Equals("LevelTwenty"))
			return"级别 20";
		else 
			return "级别";
	}//End of getLevel
	
	/// <summary>
	/// Gives the label one level ahead of the current scene. LevelTwenty and unlisted scenes fall
	/// through to the bare "级别".
	/// </summary>
	virtual public String getNextLevel()
	{
		if(Application.loadedLevelName.Equals("LevelOne"))
			return"级别 2";
		else if(Application.loadedLevelName.Equals("LevelTwo"))
			return"级别 3";
		else if(Application.loadedLevelName.Equals("LevelThree"))
			return"级别 4";
		else if(Application.loadedLevelName.Equals("LevelFour"))
			return"级别 5";
		else if(Application.loadedLevelName.Equals("LevelFive"))
			return"级别 6";
		else if(Application.loadedLevelName.Equals("LevelSix"))
			return"级别 7";
		else if(Application.loadedLevelName.Equals("LevelSeven"))
			return"级别 8";
		else if(Application.loadedLevelName.Equals("LevelEight"))
			return"级别 9";
		else if(Application.loadedLevelName.Equals("LevelNine"))
			return"级别 10";
		else if(Application.loadedLevelName.Equals("LevelTen"))
			return"级别 11";
		else if(Application.loadedLevelName.Equals("LevelEleven"))
			return"级别 12";
		else if(Application.loadedLevelName.Equals("LevelTwelve"))
			return"级别 13";
		else if(Application.loadedLevelName.Equals("LevelThirteen"))
			return"级别 14";
		else if(Application.loadedLevelName.Equals("LevelFourteen"))
			return"级别 15";
		else if(Application.loadedLevelName.Equals("LevelFifteen"))
			return"级别 16";
		else if(Application.loadedLevelName.Equals("LevelSixteen"))
			return"级别 17";
		else if(Application.loadedLevelName.Equals("LevelSeventeen"))
			return"级别 18";
		else if(Application.loadedLevelName.Equals("LevelEighteen"))
			return"级别 19";
		else if(Application.loadedLevelName.Equals("LevelNinteen"))
			return"级别 20";
		else
			return "级别";
	}
	
	
	virtual public void Main ()
	{}
}
