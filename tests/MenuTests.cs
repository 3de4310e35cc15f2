/*
 * Drives the menu scenes through Player: the main menu and its quit dialog, the settings with
 * their volume sliders and how-to-play pages, and the level grid with its locking, stars and
 * sliding pages. Calling Program.Start again on the same prefsFile restarts the program, so prefs
 * written in a test take effect before the next check.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void MainMenuAppliesSavedVolumesAndLeadsToTheGridAndTheSettings(){
		Player p = new Player();
		// AdLoaded already reads Loaded once the Player has started the program.
		Assert.Equal("Loaded", PlayerPrefs.GetString("AdLoaded"));
		PlayerPrefs.SetFloat("MusicVolume", 0.25f);
		PlayerPrefs.SetFloat("FxVolume", 0.5f);
		// The restart applies the saved music volume to the BgSound object and the effects volume
		// to the main camera.
		Program.Start(p.prefsFile);
		Assert.Equal(0.25f, GameObject.FindWithTag("BgSound").audio.volume);
		Assert.Equal(0.5f, GameObject.FindWithTag("MainCamera").audio.volume);

		Assert.StartsWith("scene LevelSelection", p.Click("PlayMain.0"));
		Program.Start(p.prefsFile);
		Assert.StartsWith("scene MainSettings", p.Click("PlayMain.1"));
		// Opening the settings records PlayMain under MainSetting.
		Assert.Equal("PlayMain", PlayerPrefs.GetString("MainSetting"));
	}

	[Fact]
	public void QuitDialogOpensOnEscapeClosesOnPlayAndQuits(){
		Player p = new Player();
		p.Do("key escape");
		p.Click("玩");
		Assert.DoesNotContain("现在退出", p.screen);
		p.Do("key escape");
		p.Click("现在退出");
		Assert.True(Host.quit);
		// Quitting writes AdLoaded as null into the prefs file.
		Assert.Contains("string\tAdLoaded\tnull", System.IO.File.ReadAllText(p.prefsFile));
	}

	[Fact]
	public void SettingsSlidersSaveAndApplyTheVolumesAndBackReturns(){
		Player p = new Player();
		p.Click("PlayMain.1");
		Host.Control music = p.Control("MainSettings.slider");
		// A click on the left edge of the first slider sets music to 0, with y + 1 keeping the
		// click inside the rect.
		p.Do("click " + music.rect.x + " " + (music.rect.y + 1));
		// Both sliders share a style, so FindLast picks the effects slider, and its right edge
		// sets 1.
		Host.Control fx = Host.controls.FindLast(c => c.style == "MainSettings.slider");
		p.Do("click " + (fx.rect.x + fx.rect.width) + " " + (fx.rect.y + 1));
		Assert.Equal(0f, PlayerPrefs.GetFloat("MusicVolume", -1));
		Assert.Equal(1f, PlayerPrefs.GetFloat("FxVolume", -1));
		Assert.Equal(0f, GameObject.FindWithTag("BgSound").audio.volume);
		Assert.Equal(1f, GameObject.FindWithTag("MainCamera").audio.volume);
		Assert.StartsWith("scene PlayMain", p.Click("MainSettings.6"));

		p.Click("PlayMain.1");
		// Escape from the settings also returns to the main menu.
		Assert.StartsWith("scene PlayMain", p.Do("key escape"));
	}

	[Fact]
	public void HowToPlayTurnsPagesAndGoesBackToTheSettings(){
		Player p = new Player();
		p.Click("PlayMain.1");
		p.Click("MainSettings.5");
		Assert.Contains("MainSettings/instruction1", p.screen);
		p.Click("下一个");
		Assert.Contains("MainSettings/instruction2", p.screen);
		// On the last page, 下一个 carries style MainSettings.10.
		Assert.Equal("MainSettings.10", p.Control("下一个").style);
		p.Click("背部");
		Assert.Contains("MainSettings/instruction1", p.screen);
		p.Click("背部");
		Assert.Contains("\"设置\"", p.screen);
	}

	[Fact]
	public void LevelGridOpensLevelsInTurnAndShowsTheirStars(){
		Player p = new Player();
		p.Click("PlayMain.0");
		Assert.Equal("1", p.Level(1).label);
		// A locked level shows no label, plays the locked sound and stays on the grid.
		Assert.Equal("", p.Level(2).label);
		Assert.Contains("sound Sounds/ClickingLockedLevel", p.Click(p.Level(2)));
		Assert.StartsWith("scene LevelSelection", p.screen);

		PlayerPrefs.SetString("Level1", "Open");
		// Level1 set to Open unlocks level 2, and two stars saved under 级别 2 give its button style
		// LevelSelection1.4.
		PlayerPrefs.SetInt("级别 2", 2);
		Program.Start(p.prefsFile);
		p.Click("PlayMain.0");
		Assert.Equal("2", p.Level(2).label);
		Assert.Equal("LevelSelection1.4", p.Level(2).style);
		Assert.StartsWith("scene LevelTwo", p.Click(p.Level(2)));
	}

	[Fact]
	public void LevelGridArrowsSlideToComingSoonAndBackAndMenuLeaves(){
		Player p = new Player();
		p.Click("PlayMain.0");
		p.Click("LevelScreen/bNext");
		// After 200 frames bNext has the coming-soon panel at x < 1 and level 1 past -800, and
		// bPrev puts level 1 back at 71.
		p.Do("wait 200");
		Assert.True(p.Control("LevelScreen/CommingSoon").rect.x < 1);
		Assert.True(p.Level(1).rect.x < -800);
		p.Click("LevelScreen/bPrev");
		p.Do("wait 200");
		Assert.True(p.Control("LevelScreen/CommingSoon").rect.x > 899);
		Assert.Equal(71, p.Level(1).rect.x, 0);
		Assert.StartsWith("scene PlayMain", p.Click("菜单"));
		p.Click("PlayMain.0");
		Assert.StartsWith("scene PlayMain", p.Do("key escape"));
	}

	[Fact]
	public void LevelFourteenLoadsUnderTheNameTheLevelsKnow(){
		Player p = new Player();
		PlayerPrefs.SetString("Level13", "Open");
		// Level13 set to Open unlocks level 14, and Enter checks the loaded scene against
		// Scenes.Levels[13].
		p.Enter(14);
		Assert.Contains("\"级别 14\"", p.screen);
	}
}
