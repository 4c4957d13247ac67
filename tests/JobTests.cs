/*
 * xUnit tests drive the game's scripts through Scene.Step and check the printed lines, which give
 * each drawn item as its kind, its pixel rect with a top-left origin and its quoted text. xUnit
 * makes a new JobTests for each test, so each test gets a fresh Scene and its own prefs file,
 * which Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the jobs through the example's scene code, from empty prefs.
public class JobTests : IDisposable {
	readonly Scene scene = new Scene();

	public JobTests () {
		// A unique temp file for each test keeps points from leaking between tests or from earlier
		// runs; File.Delete does nothing if no SetInt ever created the file.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
	}

	public void Dispose () {
		File.Delete(PlayerPrefs.path);
	}

	/// <summary>
	/// Only the last step's lines are returned, and all the steps share this test's scene.
	/// </summary>
	List<string> Run (params string[] steps) {
		List<string> lines = null;
		foreach (string step in steps) lines = scene.Step(step);
		return lines;
	}

	[Theory]
	[InlineData("LoadingScreen1", 3)]
	[InlineData("LoadingScreen7", 16)]
	public void LoadingScreenGrowsItsBarAndOpensTheNextSceneAfter157Frames (string script, int level) {
		// The bar's width follows the frame count here: it is 156 wide with no level request yet,
		// then 157 wide on the next frame together with the request.
		List<string> lines = Run(script, "frames:156");
		Assert.Contains("Box (309, 280, 156, 28) \"\"", lines);
		Assert.DoesNotContain(lines, l => l.StartsWith("LoadLevel"));
		lines = scene.Step("frames:1");
		Assert.Contains("Box (309, 280, 157, 28) \"\"", lines);
		Assert.Contains("LoadLevel " + level, lines);
	}

	[Fact]
	public void LoadingScreenIsDrawnTwiceAsLargeOn960By640 () {
		// The screen size is set before the load so the script starts at 960 by 640; after 10
		// frames the bar is 20 wide, and its x, y and height are twice the 309, 280 and 28 seen at
		// 480 by 320.
		List<string> lines = Run("screen:960,640", "LoadingScreen1", "frames:10");
		Assert.Contains("Texture (0, 0, 960, 640) \"\"", lines);
		Assert.Contains("Box (618, 560, 20, 56) \"\"", lines);
	}

	[Fact]
	public void LapTimerShowsTheTimeOfTheLatestTriggerEntry () {
		Assert.Contains("Label (300, 100, 100, 20) \"0\"", Run("StartingLine", "frames:90"));
		// The trigger is sent before its frame, so after 90 frames it records 90/60 = 1.5, and
		// after 59 more frames it records 150/60 = 2.5.
		Assert.Contains("Label (300, 100, 100, 20) \"1.5\"", scene.Step("trigger"));
		Assert.Contains("Label (300, 100, 100, 20) \"1.5\"", scene.Step("frames:59"));
		Assert.Contains("Label (300, 100, 100, 20) \"2.5\"", scene.Step("trigger"));
	}

	[Fact]
	public void DownloadButtonOpensItsStoreHidesAndGrantsPointsThatTheCarScreenShows () {
		// Touches use a bottom-left origin: button4x4 sits at viewport point (0.1, 0.9), which is
		// 48 by 288 pixels, and its inset (0, -128, 80, 106) spans x 48 to 128 and y 160 to 266,
		// which holds the point (60, 200).
		List<string> lines = Run("menudownloads", "touch:60,200");
		Assert.Single(lines, l => l.StartsWith("OpenURL ") && l.Contains("MaximumRacing"));
		Assert.Contains("GUITexture button4x4 inset (0, 0, 0, 0)", lines);
		Assert.Contains("GUITexture buttonSpeed inset (96, -128, 80, 106)", lines);
		Assert.Equal(1, PlayerPrefs.GetInt("4x4Download"));
		Assert.Equal(100, PlayerPrefs.GetInt("Money"));
		// Run keeps the same scene, so this touch hits buttonSpeed, which spans x 144 to 224, and
		// CarSelection then loads with the kept BrainScript.
		lines = Run("touch:180,200", "CarSelection", "frames:1");
		Assert.Equal(200, PlayerPrefs.GetInt("Money"));
		Assert.Contains("Box (140, 269, 200, 51) \"PTS:200\"", lines);
	}

	[Fact]
	public void TouchBesideTheButtonsDoesNothing () {
		// A y of 40 lies below both buttons, which start at 160.
		List<string> lines = Run("menudownloads", "touch:300,40");
		Assert.DoesNotContain(lines, l => l.StartsWith("OpenURL"));
		Assert.Contains("GUITexture button4x4 inset (0, -128, 80, 106)", lines);
		Assert.False(PlayerPrefs.HasKey("Money"));
	}

	[Fact]
	public void UsedDownloadButtonStaysHiddenInALaterSession () {
		Run("menudownloads", "touch:60,200");
		// A new Scene empties the objects but keeps the prefs file, as a later session would.
		List<string> lines = new Scene().Step("menudownloads");
		Assert.Contains("GUITexture button4x4 inset (0, 0, 0, 0)", lines);
		Assert.DoesNotContain(lines, l => l.StartsWith("OpenURL"));
	}

	[Fact]
	public void CarButtonSwapsTheModelWithEnoughPointsAndOpensTheNoticeWithTooFew () {
		PlayerPrefs.SetInt("Money", 700);
		Assert.Contains("CAR1(Clone) tag player at (1419.285, 361.318, 1477.199) rotation (0, 0, 0, 1)", Run("CarSelection", "click:60,250"));
		List<string> lines = scene.Step("click:215,250");
		// A single tagged object means the first car's clone is gone.
		Assert.Single(lines, l => l.Contains(" tag "));
		Assert.Contains("CAR3(Clone) tag player2 at (1418.988, 360.9205, 1477.97) rotation (0, 0, 0, 1)", lines);
		Assert.Contains("BrainScript car 3 race 0 points 700", lines);
		lines = scene.Step("click:280,250");
		Assert.Contains("Box (115, 111, 250, 98) \"\"", lines);
		Assert.DoesNotContain("Box (140, 269, 200, 51) \"PTS:700\"", lines);
		lines = scene.Step("click:240,200");
		Assert.Contains("Box (140, 269, 200, 51) \"PTS:700\"", lines);
		Assert.Contains("BrainScript car 3 race 0 points 700", lines);
	}

	[Fact]
	public void ShowroomShowsTheChosenCarWhenTheScreenOpensAgain () {
		Run("CarSelection");
		// BrainScript outlives the reloads, so a car set here is what the next load of
		// CarSelection sees.
		var brain = (BrainScript)UnityEngine.Object.FindObjectOfType(typeof(BrainScript));
		brain.selectedPlayerCar = 4;
		scene.Step("CarSelection");
		// The tag player3 belongs to the fourth Transform field, by the numbering in Scene.Load.
		Assert.Equal(Quaternion.Euler(90, 0, 0), GameObject.FindWithTag("player3").transform.rotation);
		brain.selectedPlayerCar = 6;
		List<string> lines = scene.Step("CarSelection");
		Assert.Single(lines, l => l.Contains(" tag "));
		Assert.Equal("CAR10(Clone)", GameObject.FindWithTag("player9").name);
	}

	[Fact]
	public void MenuButtonsAskForTheirScenes () {
		Assert.Contains("LoadLevel 4", Run("CarSelection", "click:400,295"));
		Assert.Contains("LoadLevel 1", scene.Step("click:80,295"));
		Assert.Contains("LoadLevel 2", Run("MapChanger", "click:60,295"));
	}

	[Fact]
	public void TrackTileRecordsItsRaceAndOpensItsTrackBeforeAndAfterScrolling () {
		List<string> lines = Run("MapChanger", "click:100,130");
		Assert.Contains("LoadLevel 5", lines);
		Assert.Contains("BrainScript car 0 race 1 points 0", lines);
		// The scroll step runs its own frame, where BeginScrollView takes the 600, clamped to the
		// view's width less the visible width; the click then lands in the scrolled view.
		lines = Run("scroll:600", "click:350,130");
		Assert.Equal(new[] { "LoadLevel 15" }, lines.Where(l => l.StartsWith("LoadLevel")));
		Assert.Contains("BrainScript car 0 race 6 points 0", lines);
	}

	[Fact]
	public void CarScreenTakesClicksAtTwiceThePointsOn960By640 () {
		PlayerPrefs.SetInt("Money", 700);
		// The point (430, 500) is (215, 250) doubled, which is the click that picks car 3 at 480
		// by 320.
		Assert.Contains("BrainScript car 3 race 0 points 700", Run("screen:960,640", "CarSelection", "click:430,500"));
	}
}
