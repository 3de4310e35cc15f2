/*
 * Builds a level selection screen of 20 buttons from locks kept in PlayerPrefs. Awake first stores
 * "Open" under "Level0" so level one can always be played, then reads "Level0" to "Level19". Any
 * stored value unlocks that level, loading its own icon and setting its levelLock entry to true. A
 * missing key gives the default "null", which leaves the level locked with the shared locked icon.
 * OnGUI, which Unity calls for each GUI event, draws the background and a centred grid of five
 * rows of four buttons. A click loads the matching scene only when that level's levelLock entry is
 * true.
 */
using UnityEngine;

[System.Serializable]
public class LevelSelection : MonoBehaviour {
	
	public GUISkin LevelSkin;
	public int Swidth = 800;
	public int Sheight = 1280;
	public Texture[] bOpen = new Texture[20];		//Indivuial Sprite level object textures
	/// <summary>
	/// True means the level can be played, which is the reverse of what the name suggests; Awake
	/// fills it and OnGUI checks it after each button click.
	/// </summary>
	public bool[] levelLock = new bool[20];			//Level serial lock boolean
	public Texture bLocked;
	public Texture background;
	
	void Awake(){
		
		string passKey;
		
		background = (Texture) Resources.Load("PlayMain/bg");
		
		/*assigning level Total Lock and open mode*/
		PlayerPrefs.SetString("Level0","Open");
		for(int i=0; i<20; i++)
		{
			// "null" here is a plain string used as the default, not a null reference, so a level
			// is locked only when its key is missing or actually holds "null".
			passKey = PlayerPrefs.GetString("Level"+i,"null");
			if(passKey != "null")
			{
				// The icon path uses the same index as the level, so level index 3 loads
				// bLevelOpen3.
				bOpen[i] = (Texture) Resources.Load("LevelScreen/LevelIcons/bLevelOpen"+i);
				levelLock[i] = true;
			}
			else
			{	
				bOpen[i] = (Texture) Resources.Load("LevelScreen/bLevelLocked");
				levelLock[i] = false;
			}		
		}
	}
	
	void OnGUI() {
		
		MainScript.AutoResize(Swidth,Sheight);			//Auto Resize to Multiple UI resolution
		GUI.skin.button.fontSize = 30;
		GUI.DrawTexture(new Rect(0,0,Swidth,Sheight),background);						//Background
		// The area is 628 by 828 and centred on the screen: at 800 by 1280 it starts at x = 400 -
		// 314 = 86 and y = 640 - 414 = 226.
		GUILayout.BeginArea(new Rect(Swidth/2-314, Sheight/2-414,628,828));
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		// Locked buttons are still drawn and can be clicked, but the && stops the load unless
		// levelLock is true; every button takes its height from the width of bOpen[0].
		if(GUILayout.Button(bOpen[0],"Level:01",GUILayout.Height(bOpen[0].width)) && levelLock[0])
		Application.LoadLevel("LevelOne");
		
		if(GUILayout.Button(bOpen[1],"Level:02",GUILayout.Height(bOpen[0].width)) && levelLock[1])
		Application.LoadLevel("LevelTwo");
		
		if(GUILayout.Button(bOpen[2],"Level:03",GUILayout.Height(bOpen[0].width)) && levelLock[2])
		Application.LoadLevel("LevelThree");
		
		if(GUILayout.Button(bOpen[3],"Level:04",GUILayout.Height(bOpen[0].width)) && levelLock[3])
		Application.LoadLevel("LevelFour");		
		// Each BeginHorizontal and EndHorizontal pair makes one row of four buttons; GUILayout
		// needs these calls matched.
		GUILayout.EndHorizontal();			
		/*--------------------------------------------------------------------*/	
		GUILayout.BeginHorizontal();
		if(GUILayout.Button(bOpen[4],"Level:05",GUILayout.Height(bOpen[0].width)) && levelLock[4])
		Application.LoadLevel("LevelFive");
		
		if(GUILayout.Button(bOpen[5],"Level:06",GUILayout.Height(bOpen[0].width)) && levelLock[5])
		Application.LoadLevel("LevelSix");
		
		if(GUILayout.Button(bOpen[6],"Level:07",GUILayout.Height(bOpen[0].width)) && levelLock[6])
		Application.LoadLevel("LevelSeven");
		
		if(GUILayout.Button(bOpen[7],"Level:08",GUILayout.Height(bOpen[0].width)) && levelLock[7])
		Application.LoadLevel("LevelEight");
		
		GUILayout.EndHorizontal();			
		/*--------------------------------------------------------------------*/
		GUILayout.BeginHorizontal();
		if(GUILayout.Button(bOpen[8],"Level:09",GUILayout.Height(bOpen[0].width)) && levelLock[8])
		Application.LoadLevel("LevelNine");
		
		if(GUILayout.Button(bOpen[9],"Level:10",GUILayout.Height(bOpen[0].width)) && levelLock[9])
		Application.LoadLevel("LevelTen");
		
		if(GUILayout.Button(bOpen[10],"Level:11",GUILayout.Height(bOpen[0].width)) && levelLock[10])
		Application.LoadLevel("LevelEleven");
		
		if(GUILayout.Button(bOpen[11],"Level:12",GUILayout.Height(bOpen[0].width)) && levelLock[11])
		Application.LoadLevel("LevelTwelve");
		
		GUILayout.EndHorizontal();	
		/*--------------------------------------------------------------------*/
		GUILayout.BeginHorizontal();
		
		if(GUILayout.Button(bOpen[12],"Level:13",GUILayout.Height(bOpen[0].width)) && levelLock[12])
		Application.LoadLevel("LevelThirteen");
		
		if(GUILayout.Button(bOpen[13],"Level:14",GUILayout.Height(bOpen[0].width)) && levelLock[13])
		Application.LoadLevel("LevelFourteen");
		
		if(GUILayout.Button(bOpen[14],"Level:15",GUILayout.Height(bOpen[0].width)) && levelLock[14])
		Application.LoadLevel("LevelFifteen");
		
		if(GUILayout.Button(bOpen[15],"Level:16",GUILayout.Height(bOpen[0].width)) && levelLock[15])
		Application.LoadLevel("LevelSixteen");
		
		GUILayout.EndHorizontal();	
		/*--------------------------------------------------------------------*/	
		GUILayout.BeginHorizontal();
		
		if(GUILayout.Button(bOpen[16],"Level:17",GUILayout.Height(bOpen[0].width)) && levelLock[16])
		Application.LoadLevel("LevelSeventeen");
		
		if(GUILayout.Button(bOpen[17],"Level:18",GUILayout.Height(bOpen[0].width)) && levelLock[17])
		Application.LoadLevel("LevelEighteen");
		
		if(GUILayout.Button(bOpen[18],"Level:19",GUILayout.Height(bOpen[0].width)) && levelLock[18])
		Application.LoadLevel("LevelNinteen");
		
		if(GUILayout.Button(bOpen[19],"Level:20",GUILayout.Height(bOpen[0].width)) && levelLock[19])
		Application.LoadLevel("LevelTwenty");
		
		GUILayout.EndHorizontal();			
		/*--------------------------------------------------------------------*/	
		GUILayout.EndVertical();
		// This closes the area opened by BeginArea, so any new row must go before this line.
		GUILayout.EndArea();
	}
}
