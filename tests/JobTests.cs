/*
 * Drives the program in-process through Program.Start and Program.Run and checks two things: the
 * printed scene dumps and log lines, and the static state kept by GameControl and the stubs. Begin
 * resets the saved settings and two static flags, then rebuilds scene 0. Do swaps Console.Out, so
 * the show dumps and every Debug.Log line land in one returned string. All tests share the same
 * static state, so parallel runs are turned off for the assembly. J14 alone starts the built
 * program as separate processes, to see settings survive on disk.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Prime31;
using UIWidgets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, through the scenes as the start builds them, then the rules
// and error paths those jobs rest on.
public class JobTests {
	// Starts the game anew over a saved game holding the given key=value pairs.
	static void Begin(params string[] saved) {
		// This clears memory only. The loaded dictionary is no longer null, so a playerprefs.txt
		// in the working directory is not read again and the test starts from empty settings.
		CryptoPlayerPrefs.DeleteAll();
		// "unit2_AMT=3" splits into the key and "3". Every value is stored through SetFloat as
		// invariant text, which GetInt can still parse when it is a whole number.
		foreach (var pair in saved.Select(s => s.Split('=')))
			CryptoPlayerPrefs.SetFloat(pair[0], float.Parse(pair[1], CultureInfo.InvariantCulture));
		// These statics would otherwise carry over from the previous test in the same process.
		UnitManager.didOnce = false;
		GameControl.isBoosting = false;
		Program.Start();
	}

	// Runs the commands as typed at the start and returns what they printed.
	static string Do(params string[] commands) {
		// Debug.Log in the stub writes to Console, so logged lines are captured along with show.
		// The finally puts the real console back whatever happens.
		var printed = new StringWriter();
		var console = Console.Out;
		Console.SetOut(printed);
		try {
			foreach (var c in commands)
				Program.Run(c);
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	static int Count(string text, string part) {
		// Escaped, so the brackets in "Obj2Spawn(Clone)" are matched literally.
		return Regex.Matches(text, Regex.Escape(part)).Count;
	}

	[Fact]
	public void J1_StartLoadsSavedValuesFillsLabelsMenusAndSetsUpServices() {
		Begin("Points=123", "unit2_AMT=3");
		// Wire leaves these canvases disabled, and show skips everything under a disabled canvas.
		// The texts appear only after they are opened.
		var shown = Do("call GameControl unitCanvasShow true", "call GameControl upgradeCanvasShow true", "show");
		Assert.Contains("currentCash \"$124.01\"", shown);
		Assert.Contains("CashPerSecond \"$1.01\"", shown);
		Assert.Contains("CashPerClick \"$2.27\"", shown);
		Assert.Contains("unit_titles2 \"Unit 2\"", shown);
		Assert.Contains("unit_costs2 \"$100.00\"", shown);
		Assert.Contains("unit_owned2 \"3\"", shown);
		Assert.Contains("upgrade_titles10 \"Upgrade 10\"", shown);
		Assert.Contains("upgrade_costs1 \"$450.00\"", shown);
		Assert.Contains("upgrade_owned1 \"1\"", shown);
		// These read back what the stubs recorded during start-up: the configured zone, the
		// sign-in and the cached location "A".
		Assert.True(AdColony.IsV4VCAvailable("YOUR_ADCOLONY_ZONE_ID"));
		Assert.True(PlayGameServices.isSignedIn());
		Assert.True(ChartboostAndroid.hasCachedInterstitial("A"));
	}

	[Fact]
	public void J2_TapEarnsAndSpawnsATextAndADollarThatGoAway() {
		Begin();
		float before = GameControl.Points;
		int taps = GameControl.TotalClicks;
		var shown = Do("call Record Clicked", "show");
		Assert.Equal(before + GameControl.PPC, GameControl.Points);
		Assert.Equal(taps + 1, GameControl.TotalClicks);
		Assert.Matches("scratch sound scratchArray\\d+ pitch 1", shown);
		Assert.Matches("scratch plays scratchArray\\d+ at pitch 1", shown);
		Assert.Contains("scale 1.2", shown);
		Assert.Contains("amt(Clone) \"+ $0.02\"", shown);
		Assert.Contains("Obj2Spawn(Clone) [dollars1] at (", shown);
		// 1.1 s is 55 frames. By then the scale and the "+ $0.02" text must be gone, and the
		// dollar must have moved to a y in the 600s.
		shown = Do("wait 1.1", "show");
		Assert.DoesNotContain("scale", shown);
		Assert.DoesNotContain("amt(Clone)", shown);
		Assert.Matches("Obj2Spawn\\(Clone\\) \\[dollars1\\] at \\(\\d+, 6\\d\\d\\)", shown);
		// Eleven more seconds, 550 frames, and the dollar clone is expected to be destroyed.
		Assert.DoesNotContain("Obj2Spawn(Clone)", Do("wait 11", "show"));
	}

	[Fact]
	public void J2_TenDollarsFallWhenATapIsWorthOver1000() {
		Begin();
		GameControl.PPC = 1001;
		// Count counts the clone's name in the dump: each falling dollar is one line, so ten lines
		// are expected.
		Assert.Equal(10, Count(Do("call Record Clicked", "show"), "Obj2Spawn(Clone)"));
	}

	[Theory]
	[InlineData(4.9f, "dollars1")]
	[InlineData(5f, "dollars2")]
	[InlineData(10f, "dollars3")]
	[InlineData(20f, "dollars4")]
	[InlineData(50f, "dollars5")]
	[InlineData(100f, "dollars6")]
	public void J2_DollarSpriteFollowsTapValue(float ppc, string sprite) {
		Begin();
		GameControl.PPC = ppc;
		// setDollarSprite is called before the tap, so the sprite is picked from the PPC just set.
		// The cases show each bound is inclusive: 4.9 gives dollars1 and 5 gives dollars2.
		Assert.Contains("Obj2Spawn(Clone) [" + sprite + "]", Do("call GameControl setDollarSprite", "call Record Clicked", "show"));
	}

	[Fact]
	public void J3_EarnsEverySecondSavesAndKeepsTurning() {
		Begin("unit1_AMT=200");
		float before = GameControl.Points;
		int time = GameControl.TotalTime;
		// The angle is read from the first dump. After one second the same line, ended by a
		// newline so that a longer number can't match, must be gone.
		var turned = Regex.Match(Do("show"), "Record \\[records1\\] turned (-?\\d+)").Groups[1].Value;
		var shown = Do("wait 1", "show");
		// Compared to 3 decimal places, as float sums drift.
		Assert.Equal(before + GameControl.CPER, GameControl.Points, 3);
		Assert.Equal(time + 1, GameControl.TotalTime);
		Assert.Contains("currentCash \"$" + GameControl.Points.ToString("n2") + "\"", shown);
		Assert.Contains("CashPerSecond \"$7.08\"", shown);
		Assert.Equal(GameControl.Points, CryptoPlayerPrefs.GetFloat("Points"));
		Assert.Equal(time + 1, CryptoPlayerPrefs.GetInt("TotalTime"));
		Assert.DoesNotContain("Record [records1] turned " + turned + "\n", shown);
	}

	[Fact]
	public void J4_BuyingAUnitSpendsCashAndRaisesItsCost() {
		Begin("Points=20");
		// Arg turns "0" into the int 0. Going from 20 to 5 means unit 1 cost 15, and its new cost
		// is 15 × 1.15 = 17.25.
		var shown = Do("call GameControl purchaseClicked 0", "call GameControl unitCanvasShow true", "show");
		Assert.Equal(5f, GameControl.Points, 1);
		Assert.Contains("unit_owned1 \"1\"", shown);
		Assert.Contains("unit_costs1 \"$17.25\"", shown);
		Assert.Contains("CashPerSecond \"$0.05\"", shown);
		Assert.Equal(1, CryptoPlayerPrefs.GetFloat("unit1_AMT"));
		Assert.Equal(17.25f, CryptoPlayerPrefs.GetFloat("unit1_Cost"));
	}

	/// <summary>
	/// Cash equal to the cost (15, 450, 1000) or just under it (99 against unit 2's $100) must be
	/// refused and must leave no saved key.
	/// </summary>
	[Theory]
	[InlineData("purchaseClicked 0", 15f)]
	[InlineData("purchaseClicked 1", 99f)]
	[InlineData("upgradeClicked 0", 450f)]
	[InlineData("upgradeTapperClicked", 1000f)]
	public void PurchasesAreRefusedUnlessCashIsAboveTheCost(string purchase, float cash) {
		Begin();
		GameControl.Points = cash;
		Do("call GameControl " + purchase);
		Assert.Equal(cash, GameControl.Points);
		Assert.False(CryptoPlayerPrefs.HasKey("unit1_AMT") || CryptoPlayerPrefs.HasKey("unit2_AMT") || CryptoPlayerPrefs.HasKey("upgrade1_AMT") || CryptoPlayerPrefs.HasKey("TapperBooster"));
	}

	[Fact]
	public void J5_BuyingAnUpgradeDoublesTheMultiplier() {
		Begin("Points=500", "unit1_AMT=1");
		var shown = Do("call GameControl upgradeClicked 0", "call GameControl upgradeCanvasShow true", "show");
		// 500 − 450 leaves 50, and the next cost is 450 × 5 = 2250.
		Assert.Equal(50f, GameControl.Points, 1);
		Assert.Contains("upgrade_owned1 \"2\"", shown);
		Assert.Contains("upgrade_costs1 \"$2,250.00\"", shown);
		Assert.Equal(2, CryptoPlayerPrefs.GetFloat("upgrade1_AMT"));
		Assert.Equal(2250, CryptoPlayerPrefs.GetFloat("upgrade1_Cost"));
		// 0.01 + 0.035 × 2 × 1.01 = 0.0807.
		Assert.Equal(.01f + .035f * 2 * 1.01f, GameControl.CPER, 5);
	}

	[Fact]
	public void J6_BuyingATapperUpgradeRaisesTheTapValue() {
		Begin("Points=1500");
		var shown = Do("call GameControl upgradeTapperClicked", "wait 1", "call GameControl clickerUpgradeCanvasShow true", "show");
		Assert.Equal(1.125f, CryptoPlayerPrefs.GetFloat("TapperBooster"));
		// The next tapper cost is 1000 × 11 = 11000, with the booster at 1.125.
		Assert.Equal(11000f, CryptoPlayerPrefs.GetFloat("TapperUpgradeCost"));
		Assert.Equal(GameControl.CPER * 2.25f * 1.125f, GameControl.PPC, 5);
		Assert.Contains("tapperUpgradeCostText \"$11,000.00\"", shown);
	}

	[Fact]
	public void J7_LevelUpKeepsLifetimeTotalsAndResetsTheRest() {
		Begin("Points=200", "LevelUpCost=100", "TotalClicks=7", "unit1_AMT=4");
		// "wait 0.1" runs five frames before the menus are opened.
		var shown = Do("call GameControl levelMeUp", "wait 0.1", "call GameControl infoCanvasShow true", "call GameControl unitCanvasShow true", "show");
		Assert.Contains("currentLevelText \"2\"", shown);
		Assert.Contains("totalTapsText \"7\"", shown);
		Assert.Contains("unit_owned1 \"0\"", shown);
		Assert.Contains("unit_costs1 \"$16.50\"", shown);
		Assert.Equal(1.1f, CryptoPlayerPrefs.GetFloat("Prestige"));
		Assert.Equal(10f, GameControl.Points, 1);
	}

	[Fact]
	public void J7_NoLevelUpBelowTheCost() {
		// 99 is below the cost of 100, so the level stays 1 and the cash is kept.
		Begin("Points=99", "LevelUpCost=100");
		Assert.Contains("currentLevelText \"1\"", Do("call GameControl levelMeUp", "wait 0.1", "call GameControl infoCanvasShow true", "show"));
		Assert.Equal(99f, GameControl.Points, 0);
	}

	[Fact]
	public void J8_MenusOpenAndCloseAndInfoShowsTheTotals() {
		Begin("TotalClicks=1234", "TotalTime=3724", "CurrentLevel=3", "TotalPoints=5000");
		// Each entry is "method:canvas name". The name must be absent while closed and present
		// once opened.
		foreach (var menu in new[] { "unitCanvasShow:unit_canvas", "upgradeCanvasShow:upgrade_canvas", "clickerUpgradeCanvasShow:clickerUpgradeCanvas", "levelUpgradeCanvasShow:levelUpgradeCanvas", "infoCanvasShow:infoCanvas" }) {
			var parts = menu.Split(':');
			Assert.DoesNotContain(parts[1], Do("show"));
			Assert.Contains(parts[1], Do("call GameControl " + parts[0] + " true", "show"));
			Assert.DoesNotContain(parts[1], Do("call GameControl " + parts[0] + " false", "show"));
		}
		var shown = Do("call GameControl infoCanvasShow true", "show");
		Assert.Contains("totalTapsText \"1,234\"", shown);
		Assert.Contains("totalCashText \"5,000.01\"", shown);
		// Hours, minutes and seconds without padding; 3724 s is 1:2:4, and the expected text is
		// one second on from that.
		Assert.Contains("totalTimeText \"1:2:5\"", shown);
		Assert.Contains("currentLevelText \"3\"", shown);
	}

	[Fact]
	public void J9_IconsUnlockWhenAffordableAndOpenTheirInfo() {
		Begin();
		// With no cash, both icons stay "[unknown]" and clicking them opens nothing.
		var shown = Do("call GameControl UnitIconClick 0", "call GameControl UpgradeIconClick 0", "call GameControl unitCanvasShow true", "call GameControl upgradeCanvasShow true", "show");
		Assert.Contains("unit_icons_images1 [unknown]", shown);
		Assert.Contains("upgrade_icons_images1 [unknown]", shown);
		Assert.DoesNotContain("unit_purchase_buttons1 [", shown);
		// Dialogs start inactive, so the word "Dialog" is absent until one is shown.
		Assert.DoesNotContain("Dialog", shown);
		GameControl.Points = 500;
		// The extra second runs before the icon clicks so the icons can update with the new cash.
		shown = Do("wait 1", "call GameControl UnitIconClick 0", "call GameControl UpgradeIconClick 0", "show");
		Assert.Contains("unit_icons_images1 [unit_icons1]", shown);
		Assert.Contains("upgrade_icons_images1 [upgrade_icons1]", shown);
		Assert.Contains("unit_purchase_buttons1 [", shown);
		Assert.Contains("upgrade_purchase_buttons1 [", shown);
		Assert.Contains("unitInfoTitle \"Unit 1\"", shown);
		Assert.Contains("unitInfoText \"Unit 1 info\"", shown);
		Assert.Contains("upgradeInfoTitle \"Upgrade 1\"", shown);
		// Unit 4 stays locked at $500.
		Assert.Contains("unit_icons_images4 [unknown]", shown);
	}

	[Fact]
	public void J10_MenuButtonsFlashWhileSomethingIsAffordable() {
		Begin("Points=20");
		// The two dumps are 0.5 s apart and must show both flashing sprites. Their order depends
		// on the phase, so they are sorted before comparing.
		var first = Regex.Match(Do("wait 1", "show"), "mainUnitsBtn \\[(\\w+)\\]").Groups[1].Value;
		var next = Regex.Match(Do("wait 0.5", "show"), "mainUnitsBtn \\[(\\w+)\\]").Groups[1].Value;
		Assert.Equal(new[] { "UnitBtns1", "UnitBtns2" }, new[] { first, next }.OrderBy(s => s));
		Assert.Contains("mainUpgradesBtn [mainUpgradesBtn]", Do("show"));
		// At $1 nothing is affordable, and the button rests on UnitBtns1.
		GameControl.Points = 1;
		Assert.Contains("mainUnitsBtn [UnitBtns1]", Do("wait 0.5", "show"));
	}

	[Fact]
	public void J11_WatchingAVideoBoostsFor30Seconds() {
		Begin("unit1_AMT=10");
		float cper = GameControl.CPER;
		var shown = Do("call GameControl watchVideoClicked", "show");
		Assert.Contains("AdColony: video shown", shown);
		// 0.01 + (cper − 0.01) × 1.15: the boost is expected to scale everything above 0.01.
		Assert.Equal(.01f + (cper - .01f) * 1.15f, GameControl.CPER, 5);
		Assert.Contains("Record [records2]", shown);
		// Two spaces, because the clip has no name.
		Assert.Contains("mainLoop sound  pitch 0.66", shown);
		Assert.Contains("boostModeImg [", shown);
		var note = Regex.Match(Do("wait 0.1", "show"), "noteLeft \\[(\\w+)\\]").Groups[1].Value;
		// The note sprite must change between two dumps 0.1 s apart.
		Assert.NotEqual(note, Regex.Match(Do("wait 0.1", "show"), "noteLeft \\[(\\w+)\\]").Groups[1].Value);
		// After 30 more seconds every boosted value is expected back where it was.
		shown = Do("wait 30", "show");
		Assert.Equal(cper, GameControl.CPER, 5);
		Assert.Contains("Record [records1]", shown);
		Assert.Contains("mainLoop sound  pitch 1", shown);
		Assert.DoesNotContain("noteLeft [", shown);
		Assert.DoesNotContain("boostModeImg [", shown);
	}

	[Fact]
	public void J12_GameServicesIconShowsBoardsAndSubmitsScores() {
		Begin("TotalPoints=900000000", "CurrentLevel=4");
		Assert.DoesNotContain("leaderboardsImg [", Do("show"));
		// clickedLeaderboards logs through the stub, so its scores land in the same captured text
		// as the dump.
		var shown = Do("call GameControl clickedGameCenterIcon", "show", "call GameControl clickedLeaderboards");
		Assert.Contains("leaderboardsImg [", shown);
		Assert.Contains("achievementsImg [", shown);
		Assert.Contains("YOUR_LEADERBOARD_ID_TOP_LEVEL 4", shown);
		Assert.Contains("YOUR_LEADERBOARD_ID_TOP_EARNERS " + (long)GameControl.TotalPoints, shown);
		Assert.DoesNotContain("leaderboardsImg [", Do("call GameControl clickedGameCenterIcon", "show"));
		GameControl.TotalPoints = 950000000;
		// The stub keeps the best score per board, so the higher one replaces the old after the
		// ten-second wait.
		Assert.Contains("TOP_EARNERS 950000000", Do("wait 10", "call GameControl clickedLeaderboards"));
	}

	[Fact]
	public void J12_AchievementsUnlockByTapsCashAndLevel() {
		Begin("TotalClicks=20000", "TotalPoints=1000000", "CurrentLevel=5");
		GameControl.PPC = 1001;
		var shown = Do("wait 10", "call GameControl clickedAchievements");
		foreach (var id in new[] { "CLICKS_20K", "PPC_1000", "POINTS_1M", "LEVEL_5" })
			Assert.Contains("YOUR_ACHIEVEMENT_ID_" + id, shown);
		foreach (var id in new[] { "CLICKS_50K", "POINTS_1B", "LEVEL_10" })
			Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_" + id, shown);
	}

	[Fact]
	public void J13_AnInterstitialShowsOnTheSixthMenuOpening() {
		Begin();
		// Five openings must show nothing. The sixth shows the ad and resets the Showly counter to
		// 0. The stub drops "A" when showing it, so true afterwards means it was cached again.
		Assert.DoesNotContain("interstitial", Do(Enumerable.Repeat("call GameControl unitCanvasShow true", 5).ToArray()));
		Assert.Contains("Chartboost: interstitial shown at A\n", Do("call GameControl upgradeCanvasShow true"));
		Assert.Equal(0, CryptoPlayerPrefs.GetInt("Showly"));
		Assert.True(ChartboostAndroid.hasCachedInterstitial("A"));
	}

	[Fact]
	public void J14_ASavedGameIsThereAfterARestart() {
		// Each run gets an empty temp directory, so both child processes share their own
		// playerprefs.txt there.
		var dir = Directory.CreateTempSubdirectory().FullName;
		Start(dir, "call Record Clicked\nwait 1\nquit\n");
		var shown = Start(dir, "call GameControl infoCanvasShow true\nshow\n");
		Assert.Contains("totalTapsText \"2\"", shown);
		Assert.Contains("totalTimeText \"0:0:4\"", shown);
	}

	static string Start(string dir, string input) {
		// The test runs Example.dll from its own output folder under dotnet, with both standard
		// streams redirected.
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll")) { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
		using (var p = Process.Start(start)) {
			p.StandardInput.Write(input);
			// Closing input makes ReadLine return null, which ends the second run; the first one
			// stops at "quit".
			p.StandardInput.Close();
			// The output is read before WaitForExit, so a full pipe can't block the child.
			var output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}

	[Fact]
	public void J15_LoginDialogRefreshesAndValidates() {
		Begin();
		var dialog = Do("load 1", "type Username bob", "type Password pw", "call LoginDialog Refresh", "show");
		Assert.Contains("Username field \"\"", dialog);
		Assert.Contains("Password field \"\"", dialog);
		var helper = Engine.Objects.First(o => o.name == "LoginDialog").GetComponent<DialogInputHelper>();
		// Username becomes "  " (two spaces) and Password "pw". Validate must fail on the blank
		// name and focus that field.
		Do("type Username   ", "type Password pw");
		Assert.False(helper.Validate());
		Assert.Contains("Username field \"  \" focused", Do("show"));
		Do("type Username bob", "type Password ");
		Assert.False(helper.Validate());
		Assert.Contains("Password field \"\" focused", Do("show"));
		// "type Password  " gives a single space, and Validate passes with it.
		Do("type Password  ");
		Assert.True(helper.Validate());
	}

	[Fact]
	public void J16_FilterShowsOnlyMatchingChildren() {
		Begin();
		// Index 1 is "Caster", so only Caster1 and Caster2 must stay shown.
		var shown = Do("load 1", "select Filter 1", "show");
		Assert.Contains("Caster1", shown);
		Assert.Contains("Caster2", shown);
		Assert.DoesNotContain("Knight1", shown);
		Assert.Contains("Knight1", Do("select Filter 0", "show"));
	}

	[Fact]
	public void J17_ToggleStartsAndStopsTheBar() {
		Begin();
		// One step per frame: 0.2 s is 10 frames, so the bar reaches 10, and the second click
		// holds it there. Restarted, 2 s gives 100 frames, enough for the 90 steps left.
		var shown = Do("load 1", "click Toggle", "wait 0.2", "click Toggle", "wait 0.2", "show");
		Assert.Contains("Bar1 bar 10/100", shown);
		Assert.Contains("Bar1 bar 100/100", Do("click Toggle", "wait 2", "show"));
	}

	[Fact]
	public void J18_FillAnimatesToMaxThenBackOrStops() {
		Begin();
		// 2.1 s is 105 frames, past the 100 steps to full. Ten frames back down give 90, where the
		// next click stops it. Then 2 s more carries it to 0.
		Assert.Contains("Bar2 bar 100/100", Do("load 1", "click Fill", "wait 2.1", "show"));
		Assert.Contains("Bar2 bar 90/100", Do("click Fill", "wait 0.2", "click Fill", "wait 0.2", "show"));
		Assert.Contains("Bar2 bar 0/100", Do("click Fill", "wait 2", "show"));
	}

	[Fact]
	public void J19_ExpBarLabel() {
		Begin();
		Assert.Contains("Exp bar 40/100 \"Exp to next level: 40 / 100\"", Do("load 1", "show"));
	}

	[Fact]
	public void J20_ButtonAddsAndRemoves() {
		Begin();
		Assert.Contains("ListView list: 0script added\n", Do("load 1", "click AddRemove", "show"));
	}

	[Fact]
	public void J21_PerformanceTestsFillTheList() {
		Begin();
		Do("load 1");
		foreach (var n in new[] { 10, 100, 1000 }) {
			var printed = Do("call Perf Test" + n, "show");
			// Two timestamps of the form hh:mm:ss.fff per test; Multiline lets ^ and $ match each
			// line.
			Assert.Equal(2, Regex.Matches(printed, "^\\d\\d:\\d\\d:\\d\\d\\.\\d{3}$", RegexOptions.Multiline).Count);
			Assert.Contains("PerfList list: " + string.Join(", ", Enumerable.Range(1, n)) + "\n", printed);
		}
	}

	[Fact]
	public void J22_RowsShowTheirItemAndDescriptionsCompareByValue() {
		Begin();
		var shown = Do("load 1", "show");
		// "\r" is stripped so the "\n"-joined expectation holds where AppendLine writes "\r\n".
		Assert.Contains("Row1\n  Icon [icon]\n  Text \"Caster\"\n  Progressbar bar 60/100", shown.Replace("\r", ""));
		Assert.Contains("Row2\n  Icon []\n  Text \"\"\n  Progressbar bar 0/100", shown.Replace("\r", ""));
		var icon = new Sprite();
		var item = new ListViewCustomSampleItemDescription { Icon = icon, Name = "Knight", Progress = 3 };
		var same = new ListViewCustomSampleItemDescription { Icon = icon, Name = "Knight", Progress = 3 };
		// Equality is by value: the same icon object, name and progress. A different Progress or
		// another Sprite instance makes the items unequal, even an unnamed one.
		Assert.True(item.Equals(same));
		Assert.Equal(item.GetHashCode(), same.GetHashCode());
		Assert.False(item.Equals(new ListViewCustomSampleItemDescription { Icon = icon, Name = "Knight", Progress = 4 }));
		Assert.False(item.Equals(new ListViewCustomSampleItemDescription { Icon = new Sprite(), Name = "Knight", Progress = 3 }));
		Assert.False(item.Equals("Knight"));
		var blank = new ListViewCustomSampleItemDescription { Progress = 3 };
		var blankTwin = new ListViewCustomSampleItemDescription { Progress = 3 };
		// Two items with null Icon and Name and the same progress must still be equal and hash
		// alike.
		Assert.True(blank.Equals(blankTwin));
		Assert.False(blank.Equals(item));
		Assert.Equal(blank.GetHashCode(), blankTwin.GetHashCode());
	}
}
