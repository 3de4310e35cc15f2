using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the start's own commands, with a new PlayerPrefs file for each test.
public class Player {
	public string screen;
	public readonly string prefsFile = Path.GetTempFileName();

	public Player(){
		screen = Program.Start(prefsFile);
		Assert.DoesNotContain("exception", screen);
	}

	public string Do(string command){
		screen = Program.Command(command);
		Assert.DoesNotContain("exception", screen);
		return screen;
	}

	// A control by its label, texture or style, as the listing shows it.
	public Host.Control Control(string name){
		Host.Control c = Host.controls.Find(k => k.label == name || k.style == name);
		Assert.True(c != null, name + " is not on the screen:\n" + screen);
		return c;
	}

	public string Click(Host.Control c){
		return Do("click " + (int)(c.rect.x + c.rect.width / 2) + " " + (int)(c.rect.y + c.rect.height / 2));
	}

	public string Click(string name){
		return Click(Control(name));
	}

	// The n-th of the twenty buttons of the level grid.
	public Host.Control Level(int n){
		return Host.controls.Where(c => c.kind == "Button" && c.rect.width == 157).ElementAt(n - 1);
	}

	public void Enter(int level){
		Click("PlayMain.0");
		Click(Level(level));
		Assert.StartsWith("scene " + Scenes.Levels[level - 1], screen);
	}

	// A touch on the striker, pulled one unit away from the world point aimed at, and let go.
	public void Shoot(Vector3 at, int frames = 20){
		Vector3 pull = new Vector3(7, 4, 0) - (at - new Vector3(7, 4, 0)).normalized;
		string x = Math.Round(400 + (pull.x - 7) * 40) + "", y = Math.Round(1040 - pull.y * 40) + "";
		Do("touch 400 880 began");
		Do("touch " + x + " " + y + " moved");
		Do("touch " + x + " " + y + " ended");
		Do("wait " + frames);
	}

	public static string Text(string name){
		return ((TextMesh)GameObject.Find(name).GetComponent(typeof(TextMesh))).text;
	}

	public static Transform Find(string name){
		GameObject go = GameObject.Find(name);
		return go != null ? go.transform : null;
	}
}
