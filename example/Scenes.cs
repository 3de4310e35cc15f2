/*
 * Builds the game's scenes for the host. Register fills Host.prefabs and Host.scenes with
 * factories, and the host runs a factory when it loads that scene. Each of the three menu scenes
 * adds a clone of the background-sound prefab, a camera, and its script with a skin. Every name in
 * Levels maps to the one Level builder. Register must run before any scene loads.
 */
using System;
using UnityEngine;

// The scenes and prefabs that the editor held, with the skins and inspector fields it gave the scripts.
public static class Scenes {
	public static readonly string[] Levels = {
		"LevelOne", "LevelTwo", "LevelThree", "LevelFour", "LevelFive", "LevelSix", "LevelSeven",
		"LevelEight", "LevelNine", "LevelTen", "LevelEleven", "LevelTwelve", "LevelThirteen", "LevelFourteen",
		"LevelFifteen", "LevelSixteen", "LevelSeventeen", "LevelEighteen", "LevelNinteen", "LevelTwenty"
	};

	// Every target about ten units from the striker's centre (7,4), none in another's line.
	public static readonly Vector3[] Targets = {
		new Vector3(15, 10, 0), new Vector3(12.5f, 12.5f, 0), new Vector3(9, 14, 0),
		new Vector3(5, 14, 0), new Vector3(1.5f, 12.5f, 0), new Vector3(-1, 10, 0)
	};

	/// <summary>
	/// Made once by Register inside Host.Prefab, so it stays out of the live scene, and every
	/// level's MainScript gets this same object as StrikeBall.
	/// </summary>
	static GameObject striker;

	public static void Register(){
		Host.prefabs["BGSound/MainBgSound"] = Host.Prefab(() => {
			GameObject go = new GameObject("MainBgSound");
			go.tag = "BgSound";
			go.AddComponent(typeof(AudioSource));
			return go;
		});
		striker = Host.Prefab(() => {
			GameObject go = new GameObject("Striker");
			((Rigidbody)go.AddComponent(typeof(Rigidbody))).mass = 0.05f;
			go.AddComponent(typeof(Collider));
			go.AddComponent(typeof(AudioSource));
			((BallScript)go.AddComponent(typeof(BallScript))).@object = go;
			go.AddComponent(typeof(Striker));
			return go;
		});
		// The skin's style names show in the listing, so Skin("PlayMain", 5) labels controls
		// PlayMain.0 to PlayMain.4, PlayMain.slider and PlayMain.thumb.
		Host.scenes["PlayMain"] = () => ((PlayMain)Menu().AddComponent(typeof(PlayMain))).playSkin = Skin("PlayMain", 5);
		Host.scenes["MainSettings"] = () => ((MainSettings)Menu().AddComponent(typeof(MainSettings))).playSkin = Skin("MainSettings", 11);
		Host.scenes["LevelSelection"] = () => ((LevelSelection1)Menu().AddComponent(typeof(LevelSelection1))).LevelSkin = Skin("LevelSelection1", 7);
		foreach(string level in Levels)
			Host.scenes[level] = Level;
	}

	public static GameObject Camera(Vector3 position, float size){
		GameObject go = new GameObject("Main Camera");
		go.tag = "MainCamera";
		go.transform.position = position;
		((Camera)go.AddComponent(typeof(Camera))).orthographicSize = size;
		go.AddComponent(typeof(AudioSource));
		return go;
	}

	static GameObject Menu(){
		UnityEngine.Object.Instantiate(Host.prefabs["BGSound/MainBgSound"], Vector3.zero, Quaternion.identity);
		return Camera(new Vector3(0, 0, -10), 5);
	}

	static GUISkin Skin(string name, int count){
		GUISkin skin = new GUISkin();
		skin.customStyles = new GUIStyle[count];
		for(int i = 0; i < count; i++)
			skin.customStyles[i] = new GUIStyle { name = name + "." + i };
		skin.horizontalSlider = new GUIStyle { name = name + ".slider" };
		skin.horizontalSliderThumb = new GUIStyle { name = name + ".thumb" };
		return skin;
	}

	// The view spans x -3..17 and y -6..26 at 40 pixels a unit; walls stand just outside it.
	static void Level(){
		MainScript main = (MainScript)Camera(new Vector3(7, 10, -10), 16).AddComponent(typeof(MainScript));
		main.guiSkin = Skin("MainScript", 15);
		main.StrikeBall = striker;
		Solid("Background", new Vector3(7, 10, 10), new Vector3(100, 100, 1));
		// The pillars get no collider, so physics never reports touching them.
		new GameObject("Pillar1").transform.position = new Vector3(6, 4, 0);
		new GameObject("Pillar2").transform.position = new Vector3(8, 4, 0);
		Solid("LeftWall", new Vector3(-4, 10, 0), new Vector3(1, 40, 1));
		Solid("RightWall", new Vector3(18, 10, 0), new Vector3(1, 40, 1));
		Solid("TopWall", new Vector3(7, 27, 0), new Vector3(24, 1, 1));
		Solid("BottomWall", new Vector3(7, -7, 0), new Vector3(24, 1, 1));
		// Sphere i sits at Targets[i - 1]. Timer i gets a TextMesh and the script type named Timer
		// plus i, looked up in MainScript's assembly, and reflection sets that script's public
		// field ballTime plus i to the TextMesh.
		for(int i = 1; i <= 6; i++){
			Solid("Sphere" + i, Targets[i - 1], new Vector3(3, 3, 3)).tag = "EnemyBalls";
			GameObject timer = new GameObject("Timer" + i);
			Component text = timer.AddComponent(typeof(TextMesh));
			Component script = timer.AddComponent(typeof(MainScript).Assembly.GetType("Timer" + i));
			script.GetType().GetField("ballTime" + i).SetValue(script, text);
		}
	}

	/// <summary>
	/// Physics treats the collider as position ± scale/2. For example, LeftWall at x -4 with scale
	/// 1 spans x -4.5 to -3.5, just left of the view's edge at -3.
	/// </summary>
	static GameObject Solid(string name, Vector3 position, Vector3 scale){
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.transform.localScale = scale;
		go.AddComponent(typeof(Collider));
		return go;
	}
}
