/*
 * xUnit tests that drive the example as a player would. The constructor resets the static state an
 * earlier test leaves behind and restarts the game through Game.Start. Each test sends command
 * lines through Game.Run, and the checks read Host's objects, prefs and drawn list and the
 * scripts' static fields. Parallel runs are turned off because every test shares that one static
 * state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example as a new process would and drives it with the player's commands.
public class Jobs
{
	/// <summary>
	/// The first driving test shows 10 frames taking the car 1 forward. So the click's own frame
	/// plus 99 more put it 10 ahead, on Finish_2's z, before the end sequence is given 150 frames.
	/// </summary>
	static readonly string[] ToFinish = { "click Gaz", "frames 99", "click Gaz_Cek", "frames 150" };

	/// <summary>
	/// Game.Start reloads scenes but leaves prefs and script statics as they are, so they are reset
	/// here; xUnit builds a new instance for each test.
	/// </summary>
	public Jobs()
	{
		Host.prefs.Clear();
		levels_button.level = new bool[35];
		level_select.level1 = level_select.level2 = level_select.level3 = false;
		CarMain.gaz = CarMain.fren = 0;
		Game.Start();
	}

	static void Run(params string[] lines)
	{
		foreach (var line in lines)
			Game.Run(line);
	}

	/// <summary>
	/// Obj also finds inactive objects, unlike GameObject.Find; Shown counts only active ones.
	/// </summary>
	static GameObject Obj(string name) => Host.objects.First(o => o.name == name);
	static bool Shown(string name) => Host.objects.Any(o => o.name == name && o.activeInHierarchy);
	static string Scene => Application.loadedLevelName;
	static float Z(string car) => Obj(car).transform.position.z;
	/// <summary>
	/// Reads the sprite name on the Image of the named button's first child, which is the star
	/// count the grid shows.
	/// </summary>
	static string StarsOf(string button) => Host.objects.First(o => o.transform.parent == Obj(button).transform).GetComponent<Image>().sprite.name;

	[Fact]
	public void MainMenuShowsTheStoredCar()
	{
		// An empty stored value sets no pref, and 7, outside 0 to 2, is expected to fall back to
		// car_0.
		foreach (var (stored, shown) in new[] { ("", 0), ("1", 1), ("2", 2), ("7", 0) })
		{
			Run(stored == "" ? "" : "pref startupCar " + stored, "load main_menu", "frames 1");
			Assert.Equal(new[] { shown }, Enumerable.Range(0, 3).Where(i => Shown("car_" + i)));
		}
	}

	[Fact]
	public void CarChooserSlidesWrapsAndLocks()
	{
		// 60 frames at 0.02 s give 1.2 s. By then ana should sit on the alt marker (y -1080) and
		// car_menu on car_orta (x 500).
		Run("frames 1", "click Car_Select", "frames 60");
		Assert.Equal(-1080, Obj("ana").transform.localPosition.y);
		Assert.Equal(500, Obj("car_menu").transform.localPosition.x);
		Assert.Equal(-12, Obj("kamera").transform.eulerAngles.y);
		Run("click Sol");
		Assert.True(Shown("car_2") && Shown("s_lock"));
		Assert.Equal("Complete 35 Levels To Unlock", Obj("yazi").GetComponent<Text>().text);
		// The lock should hide on the next frame once levelStar_34 is set.
		Run("pref levelStar_34 1", "frames 1");
		Assert.False(Shown("s_lock"));
		Run("click Sol");
		Assert.Equal("Complete 15 Levels To Unlock", Obj("yazi").GetComponent<Text>().text);
		Run("click Sag", "click Sag");
		Assert.True(Shown("car_0") && !Shown("s_lock"));
	}

	[Fact]
	public void SelectStoresTheCarAndBackShowsIt()
	{
		Run("frames 1", "click Car_Select", "click Sag", "click Select", "frames 60");
		Assert.Equal(1, PlayerPrefs.GetInt("startupCar"));
		Assert.Equal(0, Obj("ana").transform.localPosition.y);
		Run("click Car_Select", "click Sag", "click Car_Select_Back");
		Assert.True(Shown("car_1") && !Shown("car_2"));
		Run("pref startupCar 2", "click Back_4");
		Assert.True(Shown("car_2") && !Shown("car_1"));
	}

	[Fact]
	public void MenuButtonsOpenPlayAndExit()
	{
		var output = new StringWriter();
		// OpenURL only prints, so the four link buttons are counted in the captured output.
		Console.SetOut(output);
		Run("click Face", "click Rate", "click More", "click School");
		Assert.Equal(4, output.ToString().Split('\n').Count(l => l.StartsWith("OpenURL ")));
		Assert.Contains("OpenURL market://details?id=com.examplestudio.schoolofdriving", output.ToString());
		Run("click Play");
		Assert.Equal("level_select", Scene);
		Run("load main_menu", "click Exit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void OldCarChangeStoresOnlyUnlockedCars()
	{
		// A gui command must be followed by frames, because a GUI button is pressed only during a
		// frame's OnGUI.
		Run("load araba_degistir", "frames 1", "gui sag", "frames 1");
		Assert.True(Shown("car_1"));
		Assert.Equal(0, PlayerPrefs.GetInt("startupCar"));
		Assert.Contains("Box Unlock 15 Levels", Host.drawn);
		Run("gui sol", "frames 1", "gui sol", "frames 1");
		Assert.Contains("Box Unlock 35 Levels", Host.drawn);
		Run("pref level35 5", "gui sag", "frames 1", "gui sag", "frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("startupCar"));
		Run("gui sag", "frames 2");
		Assert.Equal(2, PlayerPrefs.GetInt("startupCar"));
		Assert.Equal(2, CarMain.startupCar);
		Run("gui Play", "frames 1");
		Assert.Equal("level_select", Scene);
		Run("load araba_degistir", "gui Back", "frames 1");
		Assert.Equal("main_menu", Scene);
	}

	[Fact]
	public void EscapeStepsBackAndQuits()
	{
		Run("load TheCity", "key escape", "frames 1");
		Assert.Equal("level_select", Scene);
		Run("key escape", "frames 1");
		Assert.Equal("main_menu", Scene);
		Run("key escape", "frames 1");
		Assert.True(Host.quit);
	}

	[Fact]
	public void LevelGridShowsStarsAndPicksOneLevel()
	{
		Run("pref levelStar_5 2", "load level_select_new", "frames 1");
		Assert.Equal("2", StarsOf("5"));
		Assert.Equal("0", StarsOf("6"));
		// A flag raised beforehand checks that Level clears the others; Level(7) raises index 6.
		levels_button.level[0] = true;
		Run("click Level 7");
		Assert.Equal("TheCity", Scene);
		Assert.Equal(new[] { 6 }, Enumerable.Range(0, 35).Where(i => levels_button.level[i]));
	}

	[Fact]
	public void OldLevelSelectPlaysOpenLevelsOnly()
	{
		// level2 is not 5, so button 2 must not leave the scene.
		Run("load level_select", "gui 2", "frames 1");
		Assert.Equal("level_select", Scene);
		Run("gui 1", "frames 1");
		Assert.Equal("TheCity", Scene);
		Assert.True(level_select.level1);
		Run("load level_select", "pref level3 5", "gui 3", "frames 1");
		Assert.Equal("TheCity", Scene);
		Assert.True(level_select.level3 && !level_select.level1 && !level_select.level2);
	}

	[Fact]
	public void DrivingMovesTheStoredCarInBothGearsAndBrakes()
	{
		Run("pref startupCar 2", "load TheCity", "click Gaz", "frames 9");
		Assert.Equal(new[] { "car_2" }, Host.objects.Where(o => o.activeInHierarchy && o.name.StartsWith("car_")).Select(o => o.name));
		// Gaz's frame plus 9 more make 10 frames at 0.1 each, so z is 1 to 3 decimals.
		Assert.Equal(1, Z("car_2"), 3);
		Run("click Gaz_Cek", "click Vites_D", "click Gaz", "frames 4");
		Assert.True(Shown("vites_r") && !Shown("vites_d"));
		// In reverse, the click's frame plus 4 more take the car from 1 back to 0.5.
		Assert.Equal(0.5f, Z("car_2"), 3);
		Run("click Fren", "frames 1");
		float braked = Z("car_2");
		Run("frames 5");
		Assert.True(Shown("stop_2"));
		Assert.Equal(braked, Z("car_2"));
		Run("click Fren_Cek", "frames 1");
		Assert.False(Shown("stop_2"));
		Assert.True(Z("car_2") < braked);
		Run("click Gaz_Cek", "click Vites_R", "click Gaz", "frames 5");
		Assert.True(Shown("vites_d") && Z("car_2") > braked);
	}

	[Fact]
	public void KameraCyclesThreeCameras()
	{
		Run("load TheCity", "frames 1");
		// Each Kamera click should leave exactly one camera active, going 1, 2, then back to 0.
		foreach (int next in new[] { 1, 2, 0 })
		{
			Run("click Kamera");
			Assert.Equal(new[] { "kamera_" + next }, Host.objects.Where(o => o.activeInHierarchy && o.name.StartsWith("kamera_")).Select(o => o.name));
		}
	}

	[Fact]
	public void CrashEndsTheRun()
	{
		Run("load TheCity", "click Gaz", "frames 10", "hit engel");
		Assert.False(timer.zamanDevam);
		Assert.Equal(0, CarMain.gaz);
		Assert.False(Shown("controls"));
		Assert.True(Shown("gameOver"));
		Run("frames 60");
		// 60 frames should bring the game-over panel from y -1080 up to konum's y of 0.
		Assert.Equal(Obj("konum").transform.position.y, Obj("gameOver").transform.position.y);
		int startapp = 0;
		for (int run = 0; run < 30; run++)
		{
			Run("click Restart", "hit engel", "frames 12");
			startapp += Shown("startapp") ? 1 : 0;
		}
		// startapp is expected on some restarts but not on most: between 1 and 20 of 30.
		Assert.InRange(startapp, 1, 20);
	}

	[Fact]
	public void OnlyObstaclesEndTheRun()
	{
		Run("load TheCity", "hit Finish_2", "frames 5");
		Assert.True(timer.zamanDevam && Shown("controls") && !collision_detect.gameOver);
		// Finish_2 ends nothing, but any object tagged TrafficCar counts as an obstacle.
		new GameObject("bus").tag = "TrafficCar";
		Run("hit bus");
		Assert.True(collision_detect.gameOver);
	}

	[Fact]
	public void FinishSavesStarsForThePickedLevelAndShowsThem()
	{
		Run("load level_select_new", "click Level 2", "click Gaz", "frames 99", "click Gaz_Cek", "frames 60");
		Assert.True(Shown("level_finished") && !Shown("controls"));
		Assert.False(timer.zamanDevam);
		Assert.Null(GameObject.Find("gameOver"));
		// Finishing with most of the 60 s left should store 3 stars, and star_3 lights only after
		// further frames.
		Assert.Equal(3, PlayerPrefs.GetInt("levelStar_2"));
		Assert.True(Obj("star_1").GetComponent<Image>().enabled && !Obj("star_3").GetComponent<Image>().enabled);
		Run("frames 100");
		Assert.True(Obj("star_3").GetComponent<Image>().enabled);
		Assert.Equal(1, Obj("star_3").transform.localScale.x);
	}

	[Fact]
	public void StarsFollowTheTimeLeft()
	{
		foreach (var (left, stars) in new[] { (20f, 2), (6f, 1) })
		{
			Run("load level_select_new", "click Level 4", "click Gaz", "frames 99");
			// The time left is set just before the finish: 20 s should earn 2 stars and 6 s should
			// earn 1.
			timer.timerStatic = left;
			Run("click Gaz_Cek", "frames 150");
			Assert.Equal(stars, PlayerPrefs.GetInt("levelStar_4"));
			Assert.Equal(stars, new[] { "star_1", "star_2", "star_3" }.Count(Shown));
		}
	}

	[Fact]
	public void NoFinishOffTheMarkOrAfterACrash()
	{
		// Gaz's frame plus 90 more reach only 9.1 of the 10 to Finish_2.
		Run("load TheCity", "click Gaz", "frames 90", "click Gaz_Cek", "frames 5");
		Assert.False(Shown("level_finished"));
		Run("hit engel", "click Gaz", "frames 9", "click Gaz_Cek", "frames 5");
		Assert.False(Shown("level_finished"));
	}

	[Fact]
	public void OldLevelFinishUnlocksTheNext()
	{
		Run("load level_select", "gui 1", "frames 1");
		Run(ToFinish);
		Assert.Equal(5, PlayerPrefs.GetInt("level2"));
		Run("load level_select", "gui 2", "frames 1");
		Assert.True(Scene == "TheCity" && level_select.level2);
	}

	[Fact]
	public void InLevelMenuLoadsScenesAndNextLevel()
	{
		Run("load TheCity", "click Ana_Menu");
		Assert.Equal("main_menu", Scene);
		Run("load TheCity", "click LevelSelect");
		Assert.Equal("level_select_new", Scene);
		Run("click Level 2");
		Run(ToFinish);
		Run("click Next_Level");
		Assert.Equal(new[] { 2 }, Enumerable.Range(0, 35).Where(i => levels_button.level[i]));
		Run("frames 1");
		// A new level restarts the count at 60, and one frame takes off 0.02.
		Assert.Equal(60 - 0.02f, timer.timerStatic, 3);
		Run("load level_select_new", "click Level 35", "click Next_Level");
		Assert.Equal("main_menu", Scene);
		// After level 35, Next_Level is expected to go to the main menu with no level flag raised.
		Assert.DoesNotContain(true, levels_button.level);
		Run("load TheCity", "frames 10", "click Restart", "frames 1");
		Assert.Equal(60 - 0.02f, timer.timerStatic, 3);
	}

	[Fact]
	public void CountdownRunsDownToZero()
	{
		Run("load TheCity", "frames 50");
		// Start and Update both run in the first frame, so 50 frames take 50 × 0.02 = 1 s off 60.
		Assert.Equal(59, timer.timerStatic, 3);
		Assert.True(timer.zamanDevam);
		timer.timerStatic = 0.01f;
		Run("frames 2");
		// From 0.01 the next tick would go below zero, so the count stops at 0.
		Assert.Equal(0, timer.timerStatic);
	}
}
