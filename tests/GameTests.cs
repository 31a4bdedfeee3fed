/*
 * Drives the whole program through Player.Main, feeding the host's lines in as standard input, and
 * checks what it prints. Run splits that output at each show's first line, the gameUILogic root,
 * which BuildScene creates first after clearing the scene. Value then pulls one number out of a
 * show. Every WWW request reaches the GameServer on port 8095 through the default proxy, whatever
 * host its URL names, and the server answers from its server folder by path alone. The tests share
 * the process-wide console and static scene, which stay apart because xUnit runs one class's tests
 * one at a time.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Each test drives the program through its start, the player, as a user types the host's lines.
public class GameTests {
	/// <summary>
	/// The host is never contacted: the proxy sends the request to GameServer, which answers with
	/// the zipped server/qiu_7 folder.
	/// </summary>
	const string product = "play3DProduct http://assets.example/qiu_7.iosbundle";

	// What the player printed: [0] before the first show, then each show's tree and what follows it.
	static string[] Run(params string[] lines) {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Console.SetIn(new StringReader(string.Join("\n", lines)));
		// Main returns once the last line has run, since ReadLine then gives null.
		Player.Main(new[] { "8095" });
		return output.ToString().Split("gameUILogic\n");
	}

	static float Value(string shown, string pattern) {
		// With no match the group is empty and float.Parse throws, so the test fails rather than
		// reading a zero.
		return float.Parse(Regex.Match(shown, pattern + " ([0-9.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
	}

	[Fact]
	public void startTellsTheHostItHasLoaded() {
		Assert.Contains("host: unityDidLoad()", Run()[0]);
	}

	[Fact]
	public void productViewShowsTheDownloadedModelAndALaterOneReplacesIt() {
		// Sixty frames at the fixed 1/60 s step of Time.deltaTime are one second of play.
		string[] shown = Run(product, "frames 60", "show", "key T", "frames 60", "show");
		Assert.Contains("ArCameraObj camera off\n", shown[1]);
		Assert.Contains("productPanel\n  btnFanhui3\nbgg\nbggBk\n", shown[1]);
		// Layer 8 is the index of laotou in the LayerMask table. Because ball1 comes right after
		// manRootQiu and right before manRoot, it is manRootQiu's only shown child.
		Assert.Contains("  manRootQiu\n    ball1 layer 8\n  manRoot\n", shown[1]);
		// The same tree after key T means the second product left one ball1, not two.
		Assert.Contains("  manRootQiu\n    ball1 layer 8\n  manRoot\n", shown[2]);
	}

	[Fact]
	public void draggingTheProductTurnsItAndTheRightButtonRollsIt() {
		string[] shown = Run(product, "drag productPanel 3 2", "show", "drag productPanel 3 2 right", "frames 5", "show", "drag productPanel 0 0", "show");
		// Show omits zero angles. The expected turn is the drag's (3, 2) times 4.5, with the
		// vertical move appearing as a negative x.
		Assert.Contains("manRootQiu rotation (-9, 13.5, 0)\n", shown[1]);
		Assert.Contains("manRootQiu rotation (-9, 13.5, -13.5)\n", shown[2]);
		// A drag without the right button is expected to bring the roll back to 0 while keeping
		// the turn.
		Assert.Contains("manRootQiu rotation (-9, 13.5, 0)\n", shown[3]);
	}

	[Fact]
	public void aFailedDownloadShowsTheErrorDialog() {
		string[] shown = Run("play3DProduct http://assets.example/nosuch.iosbundle", "frames 30", "show");
		// GameServer answers 404 for a bundle path with no folder, and WWW turns that status into
		// the error text the label shows.
		Assert.Contains("wangDialog\n  wangBk\n  wangLable \"404 Not Found\"\n", shown[1]);
	}

	[Fact]
	public void returnFromProductViewHidesItAndHandsNoIds() {
		string[] shown = Run(product, "frames 30", "click btnFanhui3", "show", product, "click btnFanhui3", "frames 30", "show");
		Assert.Contains("host: returnMainProgram()", shown[0]);
		// No line ending in Panel means every panel is hidden, since show skips inactive objects
		// and their children.
		Assert.DoesNotContain("Panel\n", shown[1]);
		Assert.DoesNotContain("ball1", shown[1]);
		Assert.DoesNotContain("ball1", shown[2]);
	}

	[Fact]
	public void scanPlaysTheMarkersSkillAndReturnHandsBackItsIds() {
		string[] shown = Run("play3DMovement", "show", "scan 1", "frames 120", "show", "click btnFanhui", "show", "scan 2", "frames 120", "show");
		// BuildScene leaves the AR camera disabled, so camera on here means play3DMovement enabled
		// it.
		Assert.Contains("ArCameraObj camera on\n", shown[1]);
		Assert.Contains("saomiaoPanel\n", shown[1]);
		// uiCameraObj holds the AudioSource that BuildScene puts there in place of the field's own
		// type.
		Assert.Contains("uiCameraObj dilongjuanfeng_mp3 stopped", shown[2]);
		Assert.Contains("uiTexZhaoshiMing dilongjuanfeng_pic\n", shown[2]);
		Assert.Contains("  manRoot\n    dilongjuanfeng(Clone) layer 8\n", shown[2]);
		Assert.Contains("host: returnMainProgram(21|5)", shown[2]);
		// No (Clone) left means the return destroyed the figure.
		Assert.DoesNotContain("(Clone)", shown[3]);
		Assert.DoesNotContain("uiTexZhaoshiMing", shown[3]);
		Assert.Contains("uiTexZhaoshiMing xinyue_pic\n", shown[4]);
	}

	[Fact]
	public void noScanWhileTheCameraIsOffOrForAnUnknownMarker() {
		// The first scan comes while the camera is still off, so TrackableBehaviour.See ignores
		// it. The product view keeps the camera off too. Only markers 1 and 2 are built, so 9
		// matches no target.
		string[] shown = Run("scan 1", "frames 30", "show", product, "scan 1", "frames 30", "show", "play3DMovement", "scan 9", "frames 30", "show");
		Assert.All(shown.Skip(1), s => Assert.DoesNotContain("playerPanel", s));
		Assert.Contains("saomiaoPanel\n", shown[3]);
	}

	[Fact]
	public void directPlayAndItsFallBackToScanMode() {
		// x is not a JSON object, so FromJson gives null for it, and the test expects a fall back
		// to scan mode.
		string[] shown = Run("key J", "frames 120", "show", "click btnZhenren", "play3DMovementNoSaomiao x", "show");
		Assert.Contains("  btnZhenren\n", shown[1]);
		Assert.Contains("dilongjuanfeng(Clone) layer 8\n", shown[1]);
		Assert.Contains("host: returnZhenren()", shown[1]);
		Assert.Contains("ArCameraObj camera on\n", shown[2]);
		Assert.Contains("saomiaoPanel\n", shown[2]);
	}

	[Fact]
	public void aModuleTheCdnLacksShowsTheErrorAndClosingTriesItAgain() {
		// loadMan joins video_3d_url, the name and fileExName into a path ending in
		// skills/nosuch.iosbundle. GameServer, ignoring the host, finds no server/skills/nosuch
		// folder and answers 404.
		string[] shown = Run("play3DMovementNoSaomiao {\"id\": 3, \"act_name\": \"nosuch\", \"video_3d_url\": \"http://cdn.example/skills/\"}",
			"frames 30", "show", "click wangBk", "frames 30", "show");
		Assert.Contains("wangLable \"404 Not Found\"\n", shown[1]);
		// showNetError deactivates downLoading1, and show prints nothing inactive.
		Assert.DoesNotContain("downLoading1\n", shown[1]);
		// Clicking wangBk is expected to retry the load, so the same 404 comes again.
		Assert.Contains("wangLable \"404 Not Found\"\n", shown[2]);
	}

	[Fact]
	public void theClockAdvancesAtTheVoiceSpeedAndEachLoopRestartsTheVoice() {
		string[] shown = Run("key J", "frames 120", "click speedUpBtn", "frames 9", "show", "frames 80", "show");
		Assert.Contains("  speedBtn\n", shown[1]);
		Assert.Equal(0.12f, Value(shown[1], "uiPlayProcc"), 0.001f);
		// The space after the sample count stops a longer number, such as 14630, from matching.
		Assert.Contains("dilongjuanfeng_mp3 playing at sample 1463 ", shown[1]);
		Assert.Equal(0.096f, Value(shown[2], "uiPlayProcc"), 0.001f);
		Assert.Contains("dilongjuanfeng_mp3 playing at sample 1197 ", shown[2]);
	}

	[Fact]
	public void pauseHoldsTheClockAndPlayGoesOn() {
		string[] shown = Run("key J", "frames 120", "click btnZanTing", "show", "frames 30", "show", "click btnBoFang", "frames 1", "show");
		Assert.Contains("  btnBoFang\n", shown[1]);
		Assert.DoesNotContain("btnZanTing", shown[1]);
		// Equal progress across 30 paused frames shows that Update adds nothing while animPause is
		// set.
		Assert.Equal(Value(shown[1], "uiPlayProcc"), Value(shown[2], "uiPlayProcc"));
		Assert.Contains("  btnZanTing\n", shown[3]);
		Assert.NotEqual(Value(shown[1], "uiPlayProcc"), Value(shown[3], "uiPlayProcc"));
	}

	[Fact]
	public void pauseInVoiceModeSetsTheVoiceToTheProgress() {
		string[] shown = Run("key J", "frames 120", "click speedUpBtn", "frames 9", "click btnZanTing", "show", "click btnBoFang", "show");
		float progress = Value(shown[1], "uiPlayProcc");
		Assert.Equal(0.132f, progress, 0.001f);
		// The voice is expected at progress times 16000 samples, cut to a whole number as the cast
		// does.
		Assert.Contains("dilongjuanfeng_mp3 stopped at sample " + (int)(progress * 16000) + " ", shown[1]);
		Assert.Contains("dilongjuanfeng_mp3 playing", shown[2]);
	}

	[Fact]
	public void frameStepsStopAtTheClipsStartAndEnd() {
		string[] shown = Run(new[] { "key J", "frames 120", "click speedUpBtn", "click btnDaobo", "show", "click btnZhenbo", "show" }
			.Concat(Enumerable.Repeat("click btnZhenbo", 16)).Append("show").ToArray());
		Assert.Equal(0f, Value(shown[1], "uiPlayProcc"));
		Assert.Contains("  btnBoFang\n", shown[1]);
		// Each btnZhenbo step is framePlay's 1/30 s, so the expected 1/15 implies a 0.5 s clip.
		// Sixteen more steps would reach 17/30 s, which the Clamp holds at the clip's length,
		// giving a progress of 1.
		Assert.Equal(1 / 15f, Value(shown[2], "uiPlayProcc"), 0.001f);
		Assert.Equal(1f, Value(shown[3], "uiPlayProcc"));
	}

	[Fact]
	public void sideAndFrontViewsAndTurningTheFigure() {
		string[] shown = Run("key J", "frames 120", "click btnCemian", "show", "drag playerPanel 3 2", "show", "click btnZhengmian", "show");
		// The side view is setManRootRotate(1): 1 × 90 degrees about y.
		Assert.Contains("  manRoot rotation (0, 90, 0)\n", shown[1]);
		Assert.Contains("  manRoot rotation (-9, 13.5, 0)\n", shown[2]);
		// A bare manRoot line means all angles are zero again, since show prints no zero rotation.
		Assert.Contains("  manRoot\n", shown[3]);
	}
}
