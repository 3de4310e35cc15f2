/*
 * Draws a 20-button level-select grid with Unity's immediate-mode GUI, styling each button by
 * whether its level is unlocked and what grade it earned, and loads the matching scene when an
 * open level is tapped. Start reads unlock flags and grades from PlayerPrefs into three parallel
 * arrays (bOpen, levelNum, levelLock) that GameLevels reads on every GUI pass. The arrow buttons
 * in OnGUI only flip the stScreen and ndScreen flags. Update then eases initPosX and ndinitPosX
 * each frame, sliding the grid out to the left and the coming-soon panel in, or back again. Escape
 * and the menu button both return to the PlayMain scene.
 */
using UnityEngine;

//level selection: change button style if locked or unlocked
public class LevelSelection1 : MonoBehaviour
{
    public GUISkin LevelSkin;
    /// <summary>
    /// Virtual screen size that every Rect in OnGUI is measured in. As public fields, values set in
    /// the Unity inspector replace these defaults, and Start reads Swidth to centre the grid.
    /// </summary>
    public int Swidth = 800;
    public int Sheight = 1280;
    //gets what level stars to put in button
    public int[] bOpen = new int[20];
    //store level locks
    public bool[] levelLock = new bool[20];
    //holds what level number
    public string[] levelNum = new string[20];
    //background holders
    public Texture bLocked; //locked
    public Texture background; //background
    public Texture bBack; //back
    public Texture bMenu; //menu
    //swiping level screen variables
    public float drawPosX;
    /// <summary>
    /// Current x of the level-grid group. It starts at drawPosX, and Update eases it toward -900 or
    /// back toward drawPosX.
    /// </summary>
    public float initPosX;
    /// <summary>
    /// x of the coming-soon panel. The starting value of 900 puts it past the right edge of the
    /// default 800-wide screen until the second screen is chosen.
    /// </summary>
    public float ndinitPosX;
    public Texture bNext;
    public Texture bPrev;
    public Texture soon;
    /// <summary>
    /// Gap in pixels between grid buttons. Start sets it to 10, so any inspector value is replaced.
    /// </summary>
    public int margin;

    /// <summary>
    /// At most one of these flags is true after an arrow press. While both are false, as right
    /// after Start, Update moves neither panel.
    /// </summary>
    public bool stScreen;
    public bool ndScreen;
    //button dimensions
    public int bheight;
    /// <summary>
    /// Button size, set in Start. With a margin of 10, four columns span 4*157 + 3*10 = 658, which
    /// is the width of the group in GameLevels.
    /// </summary>
    public int bwidth;
    //soundclips
    public AudioClip sLocked; //sound for locked level
    public AudioClip sSelect; //sound for level selection
    public AudioClip SMenu; //sound for menu


    // Use this for initialization
    public virtual void Start()
    {
        stScreen = false;
        ndScreen = false;

        margin = 10;
        string getKey;

        // With the default Swidth of 800 this gives 400 - 329 = 71. The 658-wide grid then ends at
        // 729, leaving 71 px on each side, so it is centred.
        drawPosX = Swidth / 2 - 329;
        initPosX = drawPosX;
        ndinitPosX = 900;

        //background load
        background = (Texture)Resources.Load("PlayMain/bg");

        //swiping screen prev and next
        bNext = (Texture)Resources.Load("LevelScreen/bNext");
        // The previous arrow starts with its Over texture and the next arrow with its plain one.
        // OnGUI swaps these pairs whenever the screen changes.
        bPrev = (Texture)Resources.Load("LevelScreen/bPrevOver");
        soon = (Texture)Resources.Load("LevelScreen/CommingSoon");

        //load sound
        sLocked = (AudioClip)Resources.Load("Sounds/ClickingLockedLevel");
        sSelect = (AudioClip)Resources.Load("Sounds/MenuSelect");
        SMenu = (AudioClip)Resources.Load("Sounds/MenuSelect");


        //load button back
        bMenu = (Texture)Resources.Load("LevelScreen/bMenuNormal");

        //button dimensions
        bheight = 155;
        bwidth = 157;

        // Adjust sound effects
        GameObject obj_BgSound = GameObject.FindWithTag("BgSound");
        // Volumes come from PlayerPrefs and default to 1.0 when the key is missing. Music plays on
        // the object tagged BgSound, and effects on the main camera's AudioSource.
        obj_BgSound.audio.volume = PlayerPrefs.GetFloat("MusicVolume", 1.0f);
        GameObject obj_fx = GameObject.FindWithTag("MainCamera");
        obj_fx.audio.volume = PlayerPrefs.GetFloat("FxVolume", 1.0f);
        // Writing this key before the loop makes index 0 always count as unlocked, which is why
        // GameLevels loads the first level without checking levelLock.
        PlayerPrefs.SetString("Level0", "Open");
        //locking level
        for (int i = 0; i < 20; i++)
        {
            // Any stored value except the literal string "null" counts as unlocked. A missing key
            // returns the default "null" and so counts as locked.
            getKey = PlayerPrefs.GetString("Level" + i, "null");

            if (getKey != "null")
            {
                bOpen[i] = 0;

                //gets the grade the level, adds to bOpen to add star or nonstar to the button
                int stars = PlayerPrefs.GetInt("级别 " + (i + 1), 0);
                // The grade is read from the key MainScript.SaveScore writes: "级别 " and the
                // 1-based number, while unlocks use "Level" with no space and the 0-based index.
                // Grades 3, 2 and 1 map to custom styles 5, 4 and 3, and any other
                // value, including a missing key, maps to style 0.
                if (stars == 3)
                    bOpen[i] = 5;
                else if (stars == 2)
                    bOpen[i] = 4;
                else if (stars == 1)
                    bOpen[i] = 3;
                else
                    bOpen[i] = 0;

                // Open levels show their 1-based number as the label (index 6 shows "7") and get
                // levelLock true, meaning they can be selected.
                levelNum[i] = string.Empty + (i + 1);
                levelLock[i] = true;
            }
            else
            {
                //not opened
                bOpen[i] = 2;

                // Locked levels show no text and use custom style 2. With levelLock false,
                // GameLevels only plays the locked sound for them.
                levelNum[i] = string.Empty;
                levelLock[i] = false;
            }
        }
    } //end start

    public virtual void Update()
    {
        // change screen from west to north
        if (ndScreen)
        {
            // Lerp with t = deltaTime*3 moves each panel a fixed fraction of its remaining
            // distance every frame, giving an ease-out. At 60 fps t is 0.05, so the first frame
            // moves the coming-soon panel from 900 to 855. The positions approach their targets
            // without landing exactly on them.
            ndinitPosX = Mathf.Lerp(ndinitPosX, 0, Time.deltaTime * 3);
            initPosX = Mathf.Lerp(initPosX, -900, Time.deltaTime * 3);
        }
        else if (stScreen)
        {
            // Going back, the grid eases to its start x (drawPosX) and the coming-soon panel eases
            // back out to 900.
            initPosX = Mathf.Lerp(initPosX, drawPosX, Time.deltaTime * 3);
            ndinitPosX = Mathf.Lerp(ndinitPosX, 900, Time.deltaTime * 3);
        }
        //back key
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("PlayMain");
    }//end Update

    public virtual void OnGUI()
    {
        // Runs first in each GUI pass, ahead of every Rect below, with the same Swidth and Sheight
        // those Rects are measured in.
        MainScript.AutoResize(Swidth, Sheight);
        GUI.skin.button.fontSize = 30;


        //west background
        GUI.DrawTexture(new Rect(0, 0, Swidth, Sheight), background);
        // Immediate-mode GUI draws in call order. The grid and coming-soon panel therefore sit
        // over the background and under the menu and arrow buttons drawn after them.
        GameLevels();
        ComingSoon();


        //menu button
        if (GUI.Button(new Rect(Swidth / 2 - bMenu.width / 2, Sheight - 250, bMenu.width, bMenu.height), "菜单", LevelSkin.customStyles[6]))
        {
            audio.clip = SMenu;
            audio.Play();
            Application.LoadLevel("PlayMain");
        }
        //title
        GUI.Button(new Rect(0, 30, Swidth, 300), "选择色阶", LevelSkin.customStyles[1]);
        //prev button
        GUI.DrawTexture(new Rect(Swidth / 2 - bPrev.width - 130, Sheight - 250, bPrev.width, bPrev.height), bPrev);//left arrow hint
        // GUI.Button is evaluated before the flag, so this invisible button is drawn and takes
        // clicks on both screens. The screen only changes while ndScreen is true. Its empty label
        // sits over the arrow texture drawn just above, which makes the texture act as the button.
        if (GUI.Button(new Rect(Swidth / 2 - bPrev.width - 130, Sheight - 250, bPrev.width, bPrev.height), string.Empty, LevelSkin.customStyles[1]) && ndScreen)
        {
            audio.clip = SMenu;
            audio.Play();
            // Swipe screen
            bNext = (Texture)Resources.Load("LevelScreen/bNext");
            bPrev = (Texture)Resources.Load("LevelScreen/bPrevOver");
            ndScreen = false;
            stScreen = true;

        }

        //next north button
        GUI.DrawTexture(new Rect(Swidth / 2 + 130, Sheight - 250, bNext.width, bNext.height), bNext);//right arrow hint
        // Acts only while the second screen is not showing, so taps after the switch do nothing.
        if (GUI.Button(new Rect(Swidth / 2 + 130, Sheight - 250, bNext.width, bNext.height), string.Empty, LevelSkin.customStyles[1]) && !ndScreen)
        {
            audio.clip = SMenu;
            audio.Play();
            // Swipe screen

            bNext = (Texture)Resources.Load("LevelScreen/bNextOver");
            bPrev = (Texture)Resources.Load("LevelScreen/bPrev");

            // Setting ndScreen and clearing stScreen hands control to the first branch of Update.
            // That branch slides the grid out to -900 and the coming-soon panel in to 0.
            ndScreen = true;
            stScreen = false;



        }



    }//end OnGui()
    /// <summary>
    /// Lays out all 20 level buttons in a 4-column, 5-row grid inside one group at initPosX, so
    /// changing initPosX slides the whole grid. Button index k sits at column k % 4 and row k / 4,
    /// with x = 167 * column and y = 165 * row; for example, index 6 (level 7) is at (334, 165).
    /// Each button's label and style come from the levelNum and bOpen values filled in Start.
    /// </summary>
    public virtual void GameLevels()//west screen levels
    {
        // With Sheight at 1280 the group's top is at 160. Its height of 858 holds the five rows,
        // which need 5*155 + 4*10 = 815.
        GUI.BeginGroup(new Rect(initPosX, Sheight / 2 - 480, 658, 858));


        // The first level skips the levelLock check because Start always unlocks it.
        if (GUI.Button(new Rect(0, 0, bwidth, bheight), levelNum[0], LevelSkin.customStyles[bOpen[0]]))
        {
            audio.clip = sSelect;
            audio.Play();
            Application.LoadLevel("LevelOne");
        }
        //2
        if (GUI.Button(new Rect(bwidth + margin, 0, bwidth, bheight), levelNum[1], LevelSkin.customStyles[bOpen[1]]))
            if (levelLock[1] == true)
            {
                // Open levels play the select sound and load their scene by name, while locked
                // ones only play sLocked. The same pattern repeats for every index through 19,
                // each with its own scene name.
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelTwo");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //3
        if (GUI.Button(new Rect((bwidth + margin) * 2f, 0, bwidth, bheight), levelNum[2], LevelSkin.customStyles[bOpen[2]]))
            if (levelLock[2] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelThree");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //4
        if (GUI.Button(new Rect((bwidth + margin) * 3f, 0, bwidth, bheight), levelNum[3], LevelSkin.customStyles[bOpen[3]]))
            if (levelLock[3] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelFour");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //5
        if (GUI.Button(new Rect(0, bheight + margin, bwidth, bheight), levelNum[4], LevelSkin.customStyles[bOpen[4]]))
            if (levelLock[4] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelFive");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //6
        if (GUI.Button(new Rect(bwidth + margin, bheight + margin, bwidth, bheight), levelNum[5], LevelSkin.customStyles[bOpen[5]]))
            if (levelLock[5] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelSix");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //7
        if (GUI.Button(new Rect((bwidth + margin) * 2f, bheight + margin, bwidth, bheight), levelNum[6], LevelSkin.customStyles[bOpen[6]]))
            if (levelLock[6] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelSeven");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }

        //8
        if (GUI.Button(new Rect((bwidth + margin) * 3f, bheight + margin, bwidth, bheight), levelNum[7], LevelSkin.customStyles[bOpen[7]]))
            if (levelLock[7] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelEight");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //9
        if (GUI.Button(new Rect(0, (bheight + margin) * 2f, bwidth, bheight), levelNum[8], LevelSkin.customStyles[bOpen[8]]))
            if (levelLock[8] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelNine");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //10
        if (GUI.Button(new Rect(bwidth + margin, (bheight + margin) * 2f, bwidth, bheight), levelNum[9], LevelSkin.customStyles[bOpen[9]]))
            if (levelLock[9] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelTen");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //11
        if (GUI.Button(new Rect((bwidth + margin) * 2f, (bheight + margin) * 2f, bwidth, bheight), levelNum[10], LevelSkin.customStyles[bOpen[10]]))
            if (levelLock[10] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelEleven");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //12
        if (GUI.Button(new Rect((bwidth + margin) * 3f, (bheight + margin) * 2f, bwidth, bheight), levelNum[11], LevelSkin.customStyles[bOpen[11]]))
            if (levelLock[11] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelTwelve");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //13
        if (GUI.Button(new Rect(0, (bheight + margin) * 3f, bwidth, bheight), levelNum[12], LevelSkin.customStyles[bOpen[12]]))
            if (levelLock[12] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelThirteen");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //14
        if (GUI.Button(new Rect(bwidth + margin, (bheight + margin) * 3f, bwidth, bheight), levelNum[13], LevelSkin.customStyles[bOpen[13]]))
            if (levelLock[13] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelFourteen");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //15
        if (GUI.Button(new Rect((bwidth + margin) * 2f, (bheight + margin) * 3f, bwidth, bheight), levelNum[14], LevelSkin.customStyles[bOpen[14]]))
            if (levelLock[14] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelFifteen");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //16
        if (GUI.Button(new Rect((bwidth + margin) * 3f, (bheight + margin) * 3f, bwidth, bheight), levelNum[15], LevelSkin.customStyles[bOpen[15]]))
            if (levelLock[15] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelSixteen");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //17
        if (GUI.Button(new Rect(0, (bheight + margin) * 4f, bwidth, bheight), levelNum[16], LevelSkin.customStyles[bOpen[16]]))
            if (levelLock[16] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelSeventeen");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //18
        if (GUI.Button(new Rect(bwidth + margin, (bheight + margin) * 4f, bwidth, bheight), levelNum[17], LevelSkin.customStyles[bOpen[17]]))
            if (levelLock[17] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelEighteen");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //19
        if (GUI.Button(new Rect((bwidth + margin) * 2f, (bheight + margin) * 4f, bwidth, bheight), levelNum[18], LevelSkin.customStyles[bOpen[18]]))
            if (levelLock[18] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelNinteen");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }
        //20
        if (GUI.Button(new Rect((bwidth + margin) * 3f, (bheight + margin) * 4f, bwidth, bheight), levelNum[19], LevelSkin.customStyles[bOpen[19]]))
            if (levelLock[19] == true)
            {
                audio.clip = sSelect;
                audio.Play();
                Application.LoadLevel("LevelTwenty");
            }
            else
            {
                audio.clip = sLocked;
                audio.Play();
            }



        // Closes the group opened at the top. Every GUI.BeginGroup needs a matching EndGroup
        // within the same GUI pass.
        GUI.EndGroup();

    }//end GameLevels
    /// <summary>
    /// Draws the coming-soon image inside a group at ndinitPosX, so Update's easing slides it in
    /// and out opposite the grid. The group is centred vertically and then raised 20 px.
    /// </summary>
    public virtual void ComingSoon()//north screen levels
    {
        GUI.BeginGroup(new Rect(ndinitPosX, Sheight / 2 - soon.height / 2 - 20, soon.width, soon.height));

        // Coordinates are relative to the group, so (0, 0) is the group's top-left corner and the
        // image fills it exactly.
        GUI.DrawTexture(new Rect(0, 0, soon.width, soon.height), soon);
        GUI.EndGroup();
    }
}
