/*
 * Runs the title scene with Unity's immediate-mode GUI: a play button that loads LevelSelection, a
 * menu button that opens MainSettings, and a quit dialog shown after Escape. Awake applies the
 * music and effects volumes saved by the settings scene to the audio sources tagged BgSound and
 * MainCamera. It also loads the textures whose sizes OnGUI uses for layout. Update sets
 * exitBolean, OnGUI reads it each pass to choose between the dialog and the two buttons, and the
 * dialog's play button clears it. The "AdLoaded" key is set to "Loaded" when it is missing or
 * "null", and reset to "null" when the player quits.
 */
using UnityEngine;

public class PlayMain : MonoBehaviour {

	public GUISkin playSkin;
	
	public int Swidth=800;
	public int Sheight=1280;
	
	public Texture bgTexture;
	public Texture bPlay;
	public Texture bPlayPressed;
	public Texture bMenu;
	public Texture bMenuPressed;
	public Texture background;
	
	public Texture bgPopUp;
	public Texture bQuitNow;
	public Texture bPlayOn;
	public Texture ExitText;
	
	public bool exitBolean;
	public bool settingBolean;
	public float sliderValue;
	public Texture seekBar;

	
	public Texture bTryMe;

	public AudioClip SMenu;
	
	void Awake(){
		exitBolean=false;
		bgTexture = Resources.Load ("PlayMain/bg") as Texture;
		bPlay = Resources.Load ("PlayMain/StrikeNormal") as Texture;
		bPlayPressed = Resources.Load ("PlayMain/StrikePressed") as Texture;
		bMenu = Resources.Load ("PlayMain/MenuOver") as Texture;
		bMenuPressed = Resources.Load ("PlayMain/MenuPressed") as Texture;
		background =Resources.Load ("PlayMain/bg") as Texture;

		//for music
		GameObject BgSound = GameObject.FindWithTag ("BgSound");
		// Volumes default to 1 when the settings scene has never saved them; this needs an object
		// tagged BgSound with an audio source in the scene.
		BgSound.audio.volume=PlayerPrefs.GetFloat("MusicVolume",1);
		
		GameObject MainCamera = GameObject.FindWithTag ("MainCamera");
		MainCamera.audio.volume=PlayerPrefs.GetFloat("FxVolume",1);

		//exit rectangle
		bgPopUp=Resources.Load ("GamePlayImg/BGPopUp") as Texture;
		ExitText=Resources.Load ("PlayMain/ExitText") as Texture;
		bQuitNow=Resources.Load ("PlayMain/bBGNormal") as Texture;
		// The quit and play-on buttons share one texture, which showQuitDialog reads only for
		// their sizes while the skin style draws them.
		bPlayOn=Resources.Load ("PlayMain/bBGNormal") as Texture;
		seekBar=Resources.Load ("PlayMain/bBGNormal") as Texture;
		
		//bTryMe image
		bTryMe=Resources.Load ("PlayMain/Tryme") as Texture;

		SMenu = Resources.Load ("Sounds/MenuSelect") as AudioClip;
		settingBolean = false;

		//for ad once playmain is loaded ad shouldnt be load	
		if (PlayerPrefs.GetString ("AdLoaded", "null").Equals("null")) {
			PlayerPrefs.SetString ("AdLoaded", "Loaded");
		}

	}
	
	void OnGUI(){

		AutoResize(Swidth,Sheight);

		GUI.DrawTexture(new Rect(0,0,Swidth,Sheight),bgTexture);

		// While the dialog is open the main buttons are not drawn, so they cannot be clicked
		// behind it.
		if(exitBolean)
			showQuitDialog();
		else{
			// Centred horizontally with its bottom edge 30 units above the vertical centre; e.g. a
			// 100-high texture gives y = 640 - 130 = 510.
			if(GUI.Button (new Rect (Swidth/2-(bPlay.width/2), Sheight/2-(bPlay.height+30), bPlay.width, bPlay.height), string.Empty,playSkin.customStyles[0])){
				audio.clip=SMenu;
				audio.Play ();
				Application.LoadLevel("LevelSelection");
			}
			if(GUI.Button (new Rect (Swidth/2-(bMenu.width/2), Sheight/2+30, bMenu.width, bMenu.height),string.Empty,playSkin.customStyles[1])){
				audio.clip=SMenu;
				audio.Play ();
				// Records this scene's name so the Back button in the settings scene can return
				// here.
				PlayerPrefs.SetString("MainSetting",Application.loadedLevelName);
				Application.LoadLevel("MainSettings");
			}
			}
		}

	void Update(){
		// Escape only opens the dialog; quitting needs the dialog's second button.
		if(Input.GetKeyDown(KeyCode.Escape))
			exitBolean=true;
	}

	public void SettingMenu(){
		GUI.Button (new Rect (0, 20, Swidth, 200), "设置",playSkin.customStyles[3]);
		sliderValue =GUI.HorizontalSlider (new Rect (Swidth/2-100, 300, seekBar.width, seekBar.height),sliderValue, 0f, 1f,playSkin.horizontalSlider,playSkin.horizontalSliderThumb);
		GUI.Button (new Rect (100, 300,100,50),"音乐", playSkin.customStyles[4]);
		
		sliderValue =GUI.HorizontalSlider (new Rect (Swidth/2-100, 500, seekBar.width, seekBar.height),sliderValue, 0f, 1f,playSkin.horizontalSlider,playSkin.horizontalSliderThumb);
		GUI.Button (new Rect (100, 500,100,50),"FX", playSkin.customStyles[4]);
		
		
		
	}
	public void showQuitDialog(){
		GUI.DrawTexture(new Rect (Swidth/2-(bgPopUp.width/2),Sheight/2-(bgPopUp.height/2), bgPopUp.width,bgPopUp.height),bgPopUp);
		 
		// Inside the group, rects are relative to the popup's top-left corner, which is why the x
		// positions below centre on bgPopUp.width/2.
		GUI.BeginGroup(new Rect (Swidth/2-(bgPopUp.width/2), Sheight/2-(bgPopUp.height/2), bgPopUp.width,bgPopUp.height));
		GUI.DrawTexture(new Rect (bgPopUp.width/2-(ExitText.width/2), 100, ExitText.width, ExitText.height), ExitText);
		
		if(GUI.Button (new Rect (bgPopUp.width/2-(bPlayOn.width/2), 200, bPlayOn.width, bPlayOn.height),"玩",playSkin.customStyles[2])){
			audio.clip=SMenu;
			audio.Play ();
			exitBolean=false;
		}
		
	if(GUI.Button (new Rect (bgPopUp.width/2-(bQuitNow.width/2), 350, bQuitNow.width, bQuitNow.height),"现在退出",playSkin.customStyles[2])){
				// Resetting the key means the check in Awake treats it as unset and sets it to
				// "Loaded" again on the next run.
				PlayerPrefs.SetString ("AdLoaded", "null");
				audio.clip=SMenu;
				audio.Play ();
				Application.Quit();
			}
		GUI.EndGroup();
		}
	

	
	public static void AutoResize( int screenWidth, int screenHeight)
	{
		// Same scaling as the settings scene; the float cast gives e.g. 1080/800 = 1.35 rather
		// than 1.
		Vector2 resizeRatio = new Vector2(Screen.width / (float)screenWidth, Screen.height / (float)screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1)); 
	}
	}
