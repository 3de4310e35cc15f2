using System;
using System.Globalization;
using System.Text;
using UnityEngine;

// The start: plays the Unity player's part. It loads PlayMain, then reads one command a line
// (click X Y, touch X Y began|moved|ended, mouse X Y, key escape, wait N) and prints the screen after each.
public static class Program {
	public static void Main(){
		Console.OutputEncoding = Encoding.UTF8;
		Console.Write(Start(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"));
		string line;
		while(!Host.quit && (line = Console.ReadLine()) != null)
			Console.Write(Command(line));
	}

	public static string Start(string prefsFile){
		if(!Host.scenes.ContainsKey("PlayMain"))
			Scenes.Register();
		Host.prefsFile = prefsFile;
		Host.Start("PlayMain");
		Host.Frame();
		return Host.Listing();
	}

	// An input command runs its frame and one more, so that the listing shows what it led to.
	public static string Command(string line){
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 2;
		try {
			switch(w[0]){
				case "click": Host.Click(Number(w[1]), Number(w[2])); break;
				case "mouse": Host.Mouse(Number(w[1]), Number(w[2])); break;
				case "touch": Host.Touch(Number(w[1]), Number(w[2]), Enum.Parse<TouchPhase>(w[3], true)); break;
				case "key" when w[1] == "escape": Host.Key(KeyCode.Escape); break;
				case "wait": frames = int.Parse(w[1]); break;
				default: throw new FormatException();
			}
		} catch(Exception e) when(e is FormatException || e is IndexOutOfRangeException || e is ArgumentException){
			return "not a command: " + line + "\n";
		}
		for(int i = 0; i < frames && !Host.quit; i++)
			Host.Frame();
		return Host.Listing();
	}

	static float Number(string s){
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
}
