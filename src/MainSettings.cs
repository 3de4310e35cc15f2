/*
 * Draws the settings scene with Unity's immediate-mode GUI. It has a music slider and an effects
 * slider, whose values are applied to two tagged audio sources and saved to PlayerPrefs, plus a
 * paged help view. OnGUI rescales the GUI to an 800x1280 virtual layout, paints the background,
 * then draws either SettingMenu or HowToPlay depending on boleanHTP, which those two methods flip
 * between them. Awake must load the textures before the first OnGUI pass, because the layout reads
 * their sizes. Back returns to the scene name stored under the "MainSetting" key, while Escape
 * loads PlayMain.
 */
using UnityEngine;

public class MainSettings : MonoBehaviour {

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

	public bool exitBolean=false;
	public bool settingBolean;
	/// <summary>
	/// Music volume from 0 to 1, seeded from the saved "MusicVolume" value and written back on
	/// every GUI pass.
	/// </summary>
	public float sliderValue;
	public float FxSliderValue;
	public Texture seekBar;

	public Texture bHowToPlay;
	public Texture bBack;
	public bool boleanHTP=false;
	public GameObject BgSound;
	public AudioClip SMenu;


	public Texture bNext;
	public Texture bNextDisabled;
	public Texture HelpScreen;
	/// <summary>
	/// Current help page: SettingMenu sets it to 1 and HowToPlay keeps it between 1 and 2.
	/// </summary>
	public int HSnumbr; 

	void Awake(){
		boleanHTP=false;
		exitBolean=false;
		bgTexture = Resources.Load ("PlayMain/bg") as Texture;

		seekBar=Resources.Load ("PlayMain/bBGNormal") as Texture;
		BgSound = GameObject.FindWithTag ("BgSound");

		SMenu = Resources.Load ("Sounds/MenuSelect") as AudioClip;
		bNext=Resources.Load ("GamePlayImg/bNormal") as Texture;
		bNextDisabled =Resources.Load ("MainSettings/bDisable") as Texture;
		// Both volumes default to 1, full volume, when nothing has been saved yet.
		sliderValue=PlayerPrefs.GetFloat("MusicVolume",1);
		FxSliderValue=PlayerPrefs.GetFloat ("FxVolume",1);
		bHowToPlay=Resources.Load ("MainSettings/HowToPlayNormal") as Texture;
		bBack=Resources.Load ("MainSettings/BackNormal") as Texture;
		

		settingBolean = false;

	}

	public void OnGUI(){
		AutoResize(Swidth,Sheight);
		
		// Drawn first so that every control drawn later in this pass appears on top of it.
		GUI.DrawTexture(new Rect(0,0,Swidth,Sheight),bgTexture);
		
		if(!boleanHTP)
			SettingMenu ();
		else{
			HowToPlay();
		}
		
	}
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("PlayMain");
	}
	public  void SettingMenu(){
		GUI.Button (new Rect (0, 20, Swidth, 200), "设置", playSkin.customStyles[3]);
		// The slider rect takes its size from the seekBar texture, so Awake must have loaded
		// seekBar before this runs.
		sliderValue =GUI.HorizontalSlider (new Rect (Swidth/2-100, 300, seekBar.width, seekBar.height),sliderValue, 0f, 1f,playSkin.horizontalSlider,playSkin.horizontalSliderThumb);
		GUI.Button (new Rect (100, 300,100,50),"音乐", playSkin.customStyles[4]);

		FxSliderValue = GUI.HorizontalSlider (new Rect (Swidth/2-100, 500, seekBar.width, seekBar.height),FxSliderValue, 0f, 1f,playSkin.horizontalSlider,playSkin.horizontalSliderThumb);
		GUI.Button (new Rect (100, 500,100,50),"FX", playSkin.customStyles[4]);

		// The volumes are pushed to the audio sources and saved on each OnGUI call, not only when
		// a slider moves.
		BgSound.audio.volume=sliderValue;

		GameObject MainCamera = GameObject.FindWithTag ("MainCamera");
		MainCamera.audio.volume=FxSliderValue;

		PlayerPrefs.SetFloat ("MusicVolume", sliderValue);
		PlayerPrefs.SetFloat ("FxVolume", FxSliderValue);

		GUI.Button (new Rect (100, 500,100,50),"FX", playSkin.customStyles[4]);

		// Opens the help view on page 1, loading instruction1 here because HowToPlay draws
		// HelpScreen without loading it first.
		if (GUI.Button (new Rect (Swidth/2-(bHowToPlay.width/2), Sheight-bHowToPlay.height-300, bHowToPlay.width , bHowToPlay.height),string.Empty, playSkin.customStyles[5])) {
			audio.clip=SMenu;
			audio.Play ();
			HSnumbr=1;
			HelpScreen=Resources.Load ("MainSettings/instruction1") as Texture;
			boleanHTP=true;
		}
		if (GUI.Button (new Rect (Swidth/2-(bBack.width/2), Sheight-bBack.height-160, bBack.width , bBack.height),string.Empty, playSkin.customStyles[6])) {
			audio.clip=SMenu;
			audio.Play ();
			// PlayMain stores its own scene name under this key before loading this scene, so Back
			// leads there.
			string levelS=PlayerPrefs.GetString ("MainSetting");
			Application.LoadLevel(levelS);
		}
		
		
	}

	public void HowToPlay(){
		//proper instruction
		GUI.DrawTexture (new Rect (Swidth/2 - HelpScreen.width/2 , Sheight/2 - HelpScreen.height/2, HelpScreen.width, HelpScreen.height-50),HelpScreen);
		GUI.Button (new Rect (100, 500,100,50),"FX", playSkin.customStyles[4]);
		
		// Next responds only on page 1; on page 2 the same spot shows a button drawn with another
		// style whose click is ignored.
		if (HSnumbr < 2) 
		{
			if (GUI.Button (new Rect (Swidth / 2 + 30, Sheight - bNext.height - 160, bNext.width, bNext.height),"下一个", playSkin.customStyles[8])) 
			{
			
				audio.clip = SMenu;
				audio.Play ();
				HSnumbr++;
				// The resource path is built from the page number, e.g. page 2 loads
				// MainSettings/instruction2.
				HelpScreen = Resources.Load ("MainSettings/instruction" + HSnumbr) as Texture;
			}
		}
		else 
		{
			GUI.Button (new Rect (Swidth / 2 + 30, Sheight - bNext.height - 160, bNext.width, bNext.height),"下一个", playSkin.customStyles[10]);
		}
		
		if (GUI.Button (new Rect (Swidth / 2 - bNext.width -30, Sheight - bNext.height - 160, bNext.width, bNext.height), "背部", playSkin.customStyles[8])) 
		{

			audio.clip = SMenu;
			audio.Play ();
			// Back steps to the previous page, and from page 1 leaves the help view so OnGUI draws
			// SettingMenu again.
			if (HSnumbr > 1) {
				HSnumbr--;
				HelpScreen = Resources.Load ("MainSettings/instruction" + HSnumbr) as Texture;
			} else
				boleanHTP = false;
		}
		
		
	}
	
	public static void AutoResize( int screenWidth, int screenHeight)
	{
		// Scales the GUI so rects written for the virtual screenWidth x screenHeight fill the real
		// screen; e.g. a 400x640 display gives 0.5 on both axes. The float cast keeps the ratio
		// fractional.
		Vector2 resizeRatio = new Vector2(Screen.width / (float)screenWidth, Screen.height / (float)screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1)); 
	}
}
