/*
 * Plays single levels end to end through Player and checks the screen listing, sounds, transforms
 * and saved PlayerPrefs. It covers the start popup, the clock, dragging and releasing the striker,
 * hits and walls, clearing, failing, pausing and leaving. Started enters a level and presses 播放 so
 * the clock runs. ClearAll shoots twice at each of Scenes.Targets, which is how the clearing tests
 * finish a level. Each test creates its Player first and writes any prefs after that, before
 * entering the level.
 */
using UnityEngine;
using Xunit;

public class LevelTests {
	/// <summary>
	/// The striker rests on this world point, and touch 400,880 maps to it, since Player.Shoot uses
	/// x = 400 + (wx - 7) * 40 and y = 1040 - wy * 40.
	/// </summary>
	static readonly Vector3 centre = new Vector3(7, 4, 0);

	static Player Started(int level = 1){
		Player p = new Player();
		p.Enter(level);
		p.Click("播放");
		return p;
	}

	static void ClearAll(Player p){
		foreach(Vector3 target in Scenes.Targets){
			p.Shoot(target);
			p.Shoot(target);
		}
	}

	[Fact]
	public void StartPopUpShowsTheLevelAndBestAndPlayStartsTheClock(){
		Player p = new Player();
		// The best score is read from the LevelOne key and shown on the popup.
		PlayerPrefs.SetInt("LevelOne", 70);
		p.Enter(1);
		Assert.Contains("\"级别 1\"", p.screen);
		Assert.Contains("\"最好成绩: 70\"", p.screen);
		// Until 播放 is pressed the clock stays at 01:00, here after 100 frames of waiting.
		p.Do("wait 100");
		Assert.Contains("\"01:00\"", p.screen);
		p.Click("播放");
		p.Do("wait 225");
		Assert.Contains("\"00:55\"", p.screen);
		Assert.DoesNotContain("播放", p.screen);
		// The clock keeps running through these clicks, down to 00:53.
		for(int i = 0; i < 50; i++)
			p.Do("click 400 300");
		Assert.Contains("\"00:53\"", p.screen);
	}

	[Fact]
	public void DragHoldsTheStrikerInsideTheBandAndReleaseShootsAway(){
		Player p = Started();
		// 600,1080 is world (12,-1), so the pull direction is (0.707,-0.707), and the striker is
		// held one unit out from the centre, at (7.71,3.29).
		p.Do("touch 400 880 began");
		p.Do("touch 600 1080 moved");
		Transform striker = Player.Find("Striker(Clone)");
		Assert.Equal(7.71f, striker.position.x, 2);
		Assert.Equal(3.29f, striker.position.y, 2);
		// The band is listed from (6,4) through the striker to (8,4).
		Assert.Contains("band (6,4,0) (7.71,3.29,0) (8,4,0)", p.screen);
		Assert.Equal(Quaternion.Euler(90, 0, 0), striker.rotation);

		// 200,600 is world (2,11), above the centre, yet the striker's y stays at 4.
		p.Do("touch 200 600 moved");
		Assert.Equal(4f, striker.position.y);

		// 400,920 is world (7,3), one unit straight down, so releasing it sends the striker
		// straight up at speed 40 and returns the band's middle point to (7,4).
		p.Do("touch 400 920 moved");
		Assert.Contains("sound Sounds/StrikerShoot", p.Do("touch 400 920 ended"));
		Assert.Contains("band (6,4,0) (7,4,0) (8,4,0)", p.screen);
		Assert.Equal(0f, striker.gameObject.rigidbody.velocity.x);
		Assert.Equal(40f, striker.gameObject.rigidbody.velocity.y, 3);
	}

	[Fact]
	public void HitScoresShrinksTheTargetAndTakesFiveSecondsOffItsTimer(){
		Player p = Started();
		// One hit scores 10, shrinks Sphere3 from scale 3 to 2, sets Timer3 to 15 and puts the
		// striker back at the centre.
		p.Shoot(Scenes.Targets[2]);
		Assert.Contains("sound Sounds/StrikerHitsCircle", p.screen);
		Assert.Contains("\"10点\"", p.screen);
		Assert.Equal(2f, Player.Find("Sphere3").localScale.x);
		Assert.Equal(2f, Player.Find("Sphere3").localScale.y);
		Assert.Equal("15", Player.Text("Timer3"));
		Assert.Equal(centre, Player.Find("Striker(Clone)").position);

		// After 250 frames the sphere is back at scale 3 and its timer at 20.
		p.Do("wait 250");
		Assert.Equal(3f, Player.Find("Sphere3").localScale.x);
		Assert.Equal("20", Player.Text("Timer3"));

		// Two more hits bring the score to 30 and remove both the sphere and its timer.
		p.Shoot(Scenes.Targets[2]);
		p.Shoot(Scenes.Targets[2]);
		Assert.Contains("\"30点\"", p.screen);
		Assert.Null(Player.Find("Sphere3"));
		Assert.Null(Player.Find("Timer3"));
	}

	[Fact]
	public void WallsSoundAndAStrikerFlyingPastFortyComesBack(){
		Player p = Started();
		// A shot straight up toward (7,30), given 50 frames, hits a wall, scores nothing and ends
		// back at the centre.
		p.Shoot(new Vector3(7, 30, 0), 50);
		Assert.Contains("sound Sounds/StrikerHitsWall", p.screen);
		Assert.Equal(centre, Player.Find("Striker(Clone)").position);
		Assert.Contains("\"0点\"", p.screen);
	}

	[Fact]
	public void ClearingALevelSavesStarsAndBestOpensTheNextAndLoadsIt(){
		Player p = Started();
		ClearAll(p);
		Assert.Contains("sound Sounds/NewLevelOpens", p.screen);
		Assert.Contains("\"级别 2\\n解锁!\"", p.screen);
		// The best score goes under LevelOne, the stars under 级别 1, and Level1 set to Open unlocks
		// level 2; other tests set LevelN-1 to Open to reach level N.
		Assert.Equal(120, PlayerPrefs.GetInt("LevelOne", 0));
		Assert.Equal(3, PlayerPrefs.GetInt("级别 1", 0));
		Assert.Equal("Open", PlayerPrefs.GetString("Level1"));
		// 行 dismisses the unlock notice and the cleared panel shows.
		p.Click("行");
		Assert.Contains("\"级别清除!!!\"", p.screen);
		Assert.Equal(3, Host.controls.FindAll(c => c.label == "GamePlayImg/Star").Count);
		Assert.Contains("\"你的分数: 120\"", p.screen);
		Assert.Contains("\"最佳: 120\"", p.screen);
		Assert.StartsWith("scene LevelTwo", p.Click("下一个"));
	}

	[Fact]
	public void ClearingAgainKeepsAHigherBestAndGivesStarsByTimeLeft(){
		Player p = new Player();
		PlayerPrefs.SetString("Level1", "Open");
		PlayerPrefs.SetInt("LevelOne", 500);
		p.Enter(1);
		p.Click("播放");
		// Waiting 1000 frames before clearing costs a star, giving 2 instead of 3.
		p.Do("wait 1000");
		ClearAll(p);
		// With Level1 already Open, LevelCleared plays rather than NewLevelOpens.
		Assert.Contains("sound Sounds/LevelCleared", p.screen);
		Assert.Contains("\"级别清除!!!\"", p.screen);
		// A score below the saved 500 leaves the best unchanged.
		Assert.Equal(500, PlayerPrefs.GetInt("LevelOne", 0));
		Assert.Equal(2, PlayerPrefs.GetInt("级别 1", 0));
		Assert.Equal(2, Host.controls.FindAll(c => c.label == "GamePlayImg/Star").Count);
		Assert.StartsWith("scene LevelOne", p.Click("重试"));
		Assert.Contains("\"播放\"", p.screen);
	}

	[Fact]
	public void AfterTheLastLevelNextShowsMoreLevelsToCome(){
		Player p = new Player();
		// Level19 set to Open unlocks level 20, where 下一个 shows the more-levels message instead of
		// loading a scene.
		PlayerPrefs.SetString("Level19", "Open");
		p.Enter(20);
		p.Click("播放");
		ClearAll(p);
		Assert.Contains("sound Sounds/LevelCleared", p.screen);
		p.Click("下一个");
		Assert.Contains("\"更多关卡\\n即将推出!\"", p.screen);
		// After escape, 行 leads to level selection with timeScale back at 1.
		p.Do("key escape");
		Assert.StartsWith("scene LevelSelection", p.Click("行"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ClockRunningOutFailsTheLevelOnceAndRetryStartsAgain(){
		Player p = Started();
		p.Shoot(Scenes.Targets[0]);
		// 6000 frames run the clock out after one hit worth 10.
		p.Do("wait 6000");
		Assert.Contains("\"级别失败!\"", p.screen);
		Assert.Contains("\"你的分数: 10\"", p.screen);
		// The failed sound appears on exactly one line and not again in the next 50 frames.
		Assert.Single(p.screen.Split('\n'), line => line.Contains("Sounds/LevelFailed"));
		Assert.DoesNotContain("Sounds/LevelFailed", p.Do("wait 50"));
		// 重试 restarts with a full clock and a zero score.
		p.Click("重试");
		Assert.Contains("\"01:00\"", p.screen);
		Assert.Contains("\"0点\"", p.screen);

		p.Click("播放");
		p.Do("wait 6100");
		Assert.StartsWith("scene LevelSelection", p.Click("菜单"));
	}

	[Fact]
	public void PauseStopsTheClockResumeRestartsItAndGiveUpLeaves(){
		Player p = Started();
		// MainScript.14 is the pause button and MainScript.0 the clock label, both matched by
		// style.
		p.Click("MainScript.14");
		Assert.Contains("\"游戏暂停!\"", p.screen);
		string clock = p.Control("MainScript.0").label;
		p.Do("wait 300");
		Assert.Equal(clock, p.Control("MainScript.0").label);
		p.Click("简历");
		p.Do("wait 300");
		Assert.NotEqual(clock, p.Control("MainScript.0").label);

		// Escape pauses with timeScale 0, and 放弃 leaves and resets it to 1.
		p.Do("key escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.StartsWith("scene LevelSelection", p.Click("放弃"));
		Assert.Equal(1f, Time.timeScale);

		// Escape also leaves from the start popup and from the pause panel, with timeScale left at
		// 1.
		p.Click(p.Level(1));
		Assert.StartsWith("scene LevelSelection", p.Do("key escape"));
		p.Click(p.Level(1));
		p.Click("MainScript.14");
		Assert.StartsWith("scene LevelSelection", p.Do("key escape"));
		Assert.Equal(1f, Time.timeScale);
	}
}
