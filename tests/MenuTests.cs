/*
 * Walks the title's menus through HostRun scripts of clicks and key presses, and checks which
 * menus are shown, the texts set, the sounds played and the settings file left behind. TextAt, Up
 * and Keys turn a run's log and settings into a frame, a yes or no, and key numbers. Some tests
 * call Run twice on one HostRun. The second run starts from the settings the first one saved, and
 * its Lines replace the first run's.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The menus, reached as a player does: the title, Enter, the menus load at frame 80.
public class MenuTests {
	const string Enter = "5 press Return\n";
	static readonly string[] FromTitle = { "--scene", "title" };

	// the frame at which the text was set to exactly this ("\n" as the log writes it)
	static int TextAt(HostRun run, string name, string text) {
		// Regex.Escape makes the text literal, and the trailing $ requires the whole text. So a
		// line break must be given as the backslash and n that the log writes.
		return run.FrameOf("^text " + name + " = " + Regex.Escape(text) + "$");
	}
	static bool Up(HostRun run, int frame, string menu) { return run.Dump(frame, menu) != null; }
	static int[] Keys(HostRun run, int set, int count) {
		var s = run.Settings();
		// A key number missing from the settings file reads as -1.
		return Enumerable.Range(0, count).Select(i => s.TryGetValue("KeyConfig_" + set + "_" + i, out int v) ? v : -1).ToArray();
	}

	/// <summary>
	/// Left alone, the main menu changes its picture 1800 frames after the menus load at 80, that
	/// is at 1880 with se33, and again by 1885. Going back from the file menu resets it to grap_0.
	/// </summary>
	[Fact]
	public void MainMenuButtonsAndTheIdlePicture() {
		var run = new HostRun().Run(Enter + "1879 dump\n1880 dump\n1885 dump\n1890 click Button_0\n1891 dump\n1900 click Button_8\n1901 dump\n"
			+ "1910 click Button_1\n1911 dump\n1920 click Button_3\n1930 click Button_2\n1976 dump", FromTitle);
		Assert.Equal(1880, run.FrameOf("^SE play se33 "));
		Assert.Contains("sprite grap_0 ", run.Dump(1879, "Menu_G"));
		Assert.Contains("sprite grap_1 ", run.Dump(1880, "Menu_G"));
		Assert.Contains("sprite grap_2 ", run.Dump(1885, "Menu_G"));
		Assert.True(Up(run, 1891, "Menu_File") && !Up(run, 1891, "Menu_Main"));
		Assert.Contains("sprite grap_0 ", run.Dump(1901, "Menu_G"));
		Assert.True(Up(run, 1911, "Menu_Option_P"));
		Assert.Contains("1976 scene title loaded", run.Lines);
		// The Android platform opens Menu_Option_A where desktops open Menu_Option_P.
		var phone = new HostRun().Run(Enter + "90 click Button_1\n91 dump", "--scene", "title", "--platform", "Android");
		Assert.True(Up(phone, 91, "Menu_Option_A"));
	}

	/// <summary>
	/// The labels follow each save. Goal=255 is a full clear. Goal=5, binary 101, has two of eight
	/// bits set, giving 2/8. The autosave at stage 3 area 1 shows 3-2, and the absent fourth file
	/// shows as new.
	/// </summary>
	[Fact]
	public void FileSelectLabelsTheSavesAndANewFileStartsAtStage23() {
		var run = new HostRun("File_0_AutoSaveF=1", "File_0_Goal=255", "File_1_AutoSaveF=0", "File_1_Goal=5",
			"File_2_AutoSaveF=1", "File_2_AS_StageM=3", "File_2_AS_AreaM=1")
			.Run(Enter + "90 click Button_0\n100 click Button_8\n101 dump\n110 click Button_0\n120 click Button_6\n167 dump", FromTitle);
		Assert.Equal(90, TextAt(run, "T_Button_0", "[1] 全クリア"));
		Assert.Equal(90, TextAt(run, "T_Button_2", "[2] 面選 2/8"));
		Assert.Equal(90, TextAt(run, "T_Button_4", "[3] 中断 3-2"));
		Assert.Equal(90, TextAt(run, "T_Button_6", "[4] 始めから"));
		Assert.True(Up(run, 101, "Menu_Main"));
		Assert.Equal(120, run.FrameOf("^SE play se02 "));
		// The new file, chosen at 120, loads the game 46 frames later, with bgm01 one frame after
		// that.
		Assert.Equal(166, run.FrameOf("^scene game loaded"));
		Assert.Equal(167, run.FrameOf("^BGM play bgm01 "));
	}

	[Fact]
	public void AFileWithTheFirstStageClearedGoesToTheHubAndAnAutosaveToAsdata() {
		// Goal=1 sends file 2 to the hub, while file 3's autosave loads the asdata scene instead
		// of the game.
		var run = new HostRun("File_1_AutoSaveF=0", "File_1_Goal=1", "File_2_AutoSaveF=1", "File_2_AS_StageM=2")
			.Run(Enter + "90 click Button_0\n100 click Button_2\n150 dump", FromTitle);
		Assert.Equal(146, run.FrameOf("^scene game loaded"));
		Assert.Equal(147, run.FrameOf("^BGM play bgm07 "));                       // the hub (h24_0.csv: bgm 7)
		run.Run(Enter + "90 click Button_0\n100 click Button_4\n147 dump", FromTitle);
		Assert.Equal(146, run.FrameOf("^scene asdata loaded empty"));
		Assert.False(run.Has("^scene game loaded"));
	}

	[Fact]
	public void HoldingADeleteButton300FramesDeletesTheFileAndLettingGoEarlierKeepsIt() {
		// File 1's delete button, held from 100 for 300 frames, plays se32 once at 399 and
		// relabels the file as new. File 2's delete, held 200 frames from 410, leaves it at 1/8.
		var run = new HostRun("File_0_AutoSaveF=0", "File_0_Goal=3", "File_0_Zanki=4", "File_1_AutoSaveF=0", "File_1_Goal=1")
			.Run(Enter + "90 click Button_0\n100 click Button_1 0 300\n410 click Button_3 0 200\n620 dump", FromTitle);
		Assert.Equal(new[] { "399 SE play se32 volume 0.75" }, run.All("^SE play se32 "));
		Assert.Equal(399, TextAt(run, "T_Button_0", "[1] 始めから"));
		Assert.Contains("[2] 面選 1/8", run.Dump(620, "T_Button_2"));
		var s = run.Settings();
		Assert.DoesNotContain(s.Keys, k => k.StartsWith("File_0_"));
		Assert.Equal(1, s["File_1_Goal"]);
	}

	[Fact]
	public void KeyboardAssignmentTakesEightKeysSavesThemAndTheNextRunShowsThemInEachView() {
		var run = new HostRun().Run(Enter + "90 click Button_1\n100 click Button_0\n110 click Button_0\n120 click Button_1\n"
			+ "130 press A\n140 press B\n150 press D\n160 press E\n170 press F\n180 press G\n190 press H\n200 press I\n201 dump", FromTitle);
		Assert.Equal(new[] { "02", "08", "17", "18", "07", "10", "19", "05" },
			run.All("^SE play se").Skip(5).Select(l => Regex.Match(l, @"se(\d\d)").Groups[1].Value));
		Assert.Equal(200, run.FrameOf("^settings saved"));
		Assert.True(Up(run, 201, "Menu_KConfig"));
		Assert.Equal(new[] { 0, 15, 26, 31, 35, 36, 38, 40 }, Keys(run, 0, 8));
		// The second run reads those saved keys and pages through the views: keyboard at 110,
		// keypad at 130, pad A at 150 and pad B at 170.
		run.Run(Enter + "90 click Button_1\n100 click Button_0\n110 click Button_0\n120 click Button_0\n130 click Button_1\n"
			+ "140 click Button_0\n150 click Button_2\n160 click Button_0\n170 click Button_3", FromTitle);
		Assert.Equal(110, TextAt(run, "T_Title_0", @"上　：A\n下　：B\n左　：D\n右　：E\n跳　：F\n弾　：G\n変　：H\n停止：I"));
		Assert.Equal(130, TextAt(run, "T_Title_0", @"上　：テンキー8\n下　：テンキー2\n左　：テンキー4\n右　：テンキー6\n跳　：テンキー3\n弾　：テンキー1\n変　：テンキー5\n参加：テンキー9"));
		// In this verbatim pattern, a doubled backslash followed by n matches the log's written
		// line break. With no $, only the start of the text must match.
		Assert.Equal(150, run.FrameOf(@"^text T_Title_0 = 跳　：Aパッド-03ボタン\\n弾　：Aパッド-02ボタン\\n変　：Aパッド-05ボタン\\n停止：Aパッド-08ボタン\\n"));
		Assert.Equal(170, run.FrameOf(@"^text T_Title_0 = 跳　：Bパッド-03ボタン\\n弾　：Bパッド-02ボタン\\n変　：Bパッド-05ボタン\\n参加：Bパッド-08ボタン\\n"));
	}

	[Fact]
	public void KeyboardAssignmentRefusesAKeyTakenEarlierInTheSequence() {
		var run = new HostRun().Run(Enter + "90 click Button_1\n100 click Button_0\n110 click Button_0\n120 click Button_1\n"
			+ "130 press A\n140 press A\n150 press B", FromTitle);
		// Only the repeated A is refused. B then gets se08, the second step's sound in the test
		// above, so the refused key did not advance the sequence.
		Assert.Equal(new[] { "140 SE play se04 volume 0.75" }, run.All("^SE play se04 "));
		Assert.Equal(150, run.FrameOf("^SE play se08 "));
	}

	[Fact]
	public void PadAssignmentRefusesTakenButtonsRightClickSwapsPadsAndButton5RestoresTheDefaults() {
		// The repeated Button3 and the keyboard X are both refused, and the prompt moves on at
		// 160. clickat 10 10 1 right-clicks empty space, which switches the view to pad B.
		var run = new HostRun("KeyConfig_1_7=0").Run(Enter + "90 click Button_1\n100 click Button_0\n110 click Button_2\n120 click Button_1\n"
			+ "130 press Joystick1Button3\n140 press Joystick1Button3\n150 press X\n160 press Joystick1Button7\n170 press Joystick1Button1\n"
			+ "180 press Joystick1Button0\n190 click Button_2\n200 clickat 10 10 1", FromTitle);
		Assert.Equal(new[] { "140 SE play se04 volume 0.75", "150 SE play se04 volume 0.75" }, run.All("^SE play se04 "));
		Assert.Equal(160, TextAt(run, "T_Title_0", @"「装備変更ボタン」\nを割り当てよう"));
		Assert.Equal(190, run.FrameOf(@"^text T_Title_0 = 跳　：Aパッド-03ボタン\\n弾　：Aパッド-07ボタン\\n変　：Aパッド-01ボタン\\n停止：Aパッド-00ボタン"));
		Assert.Equal(200, run.FrameOf(@"^text T_Title_0 = 跳　：Bパッド-03ボタン\\n弾　：Bパッド-07ボタン\\n変　：Bパッド-01ボタン\\n停止：Bパッド-00ボタン"));
		// Set 2 stores pad B numbers, 20 plus the button, so 23 is Joystick2Button3, as the
		// KeyCodeSetter test also shows.
		Assert.Equal(new[] { 23, 27, 21, 20 }, Keys(run, 2, 4));
		// Button_5 restores the defaults, saves at once and removes every KeyConfig_ key.
		run.Run(Enter + "90 click Button_1\n100 click Button_0\n110 click Button_5\n120 click Button_2", FromTitle);
		Assert.Equal(110, run.FrameOf("^settings saved"));
		Assert.DoesNotContain(run.Settings().Keys, k => k.StartsWith("KeyConfig_"));
		Assert.Equal(120, run.FrameOf(@"^text T_Title_0 = 跳　：Aパッド-03ボタン\\n弾　：Aパッド-02ボタン\\n変　：Aパッド-05ボタン\\n停止：Aパッド-08ボタン"));
	}

	/// <summary>
	/// The keyboard table knows no joystick buttons and the pad table no letter keys. Those inputs,
	/// like empty names, come back as -1, an empty string or KeyCode.None.
	/// </summary>
	[Fact]
	public void KeyCodeSetterLooksUpBothWaysAndAnswersNothingForWhatItDoesNotKnow() {
		var k = new KeyCodeSetter();
		Assert.Equal((KeyCode.Return, "Enter"), (k.KNumToKey(80), k.KNumToStr(80)));
		Assert.Equal((80, "Enter", 80, KeyCode.Return), (k.KKeyToNum(KeyCode.Return), k.KKeyToStr(KeyCode.Return), k.KStrToNum("Enter"), k.KStrToKey("Enter")));
		Assert.Equal((KeyCode.Joystick2Button3, "Bパッド-03ボタン"), (k.PNumToKey(23), k.PNumToStr(23)));
		Assert.Equal((23, "Bパッド-03ボタン", 23, KeyCode.Joystick2Button3),
			(k.PKeyToNum(KeyCode.Joystick2Button3), k.PKeyToStr(KeyCode.Joystick2Button3), k.PStrToNum("Bパッド-03ボタン"), k.PStrToKey("Bパッド-03ボタン")));
		Assert.Equal((-1, "", -1, KeyCode.None), (k.KKeyToNum(KeyCode.JoystickButton0), k.KKeyToStr(KeyCode.JoystickButton0), k.KStrToNum(""), k.KStrToKey("")));
		Assert.Equal((-1, "", -1, KeyCode.None), (k.PKeyToNum(KeyCode.A), k.PKeyToStr(KeyCode.A), k.PStrToNum(""), k.PStrToKey("")));
	}

	[Fact]
	public void VolumesChangeAtOnceAreSavedAndTheNextLogoPlaysAtTheSavedVolume() {
		// Volumes are level × 0.25 for BGM, so level 2 gives 0.5, and level × 0.375 for SE, so
		// level 1 gives 0.375. The seeded levels 0 and 3 end at 2 and 1.
		var run = new HostRun("BGMVolume=0", "SEVolume=3")
			.Run(Enter + "90 click Button_1\n100 click Button_1\n110 click Button_2\n120 click Button_5\n130 click Button_8\n131 dump", FromTitle);
		Assert.Equal(110, run.FrameOf(@"^BGM volume 0\.5$"));
		Assert.Equal(120, run.FrameOf(@"^SE play se00 volume 0\.375$"));
		Assert.Equal(130, run.FrameOf("^settings saved"));
		Assert.True(Up(run, 131, "Menu_Option_P"));
		Assert.Equal((2, 1), (run.Settings()["BGMVolume"], run.Settings()["SEVolume"]));
		// With no scene option the run starts at the logo, whose bgm00 plays at the saved level at
		// frame 1.
		run.Run("2 dump");
		Assert.Equal(1, run.FrameOf(@"^BGM play bgm00 volume 0\.5 "));
	}

	[Fact]
	public void SoundTestStepsWrapsPlaysAndReturns() {
		// On entry the BGM stops and both numbers start at 00. The BGM number wraps from 00 down
		// to 12 and back, and number n plays bgm n-1, so 01 plays bgm00 at 120.
		var run = new HostRun().Run(Enter + "90 click Button_1\n100 click Button_2\n110 click Button_1\n120 click Button_2\n130 click Button_0\n"
			+ "140 click Button_0\n150 click Button_1\n160 click Button_2\n170 click Button_2 1\n180 click Button_3\n190 click Button_5\n"
			+ "200 click Button_4\n210 click Button_5\n220 click Button_6\n221 dump", FromTitle);
		Assert.Equal(100, run.FrameOf("^BGM stop"));
		var numbers = run.All("^text T_Title_1 = ");
		Assert.Equal(new[] { "100 text T_Title_1 = 00", "110 text T_Title_1 = 01", "130 text T_Title_1 = 00", "140 text T_Title_1 = 12", "150 text T_Title_1 = 00" }, numbers.Take(5));
		Assert.Contains("120 BGM play bgm00 volume 0.5 loop", run.Lines);
		Assert.Contains("160 BGM stop", run.Lines);
		// The right-click at 170 picks a number from 1 to 12, and the track played is that number
		// minus one.
		int random = int.Parse(numbers.Last().Split(' ').Last());
		Assert.StartsWith("170 ", numbers.Last());
		Assert.InRange(random, 1, 12);
		Assert.Contains(run.Lines, l => l.StartsWith("170 BGM play bgm" + (random - 1).ToString("D2") + " volume 0.5"));   // bgm09 does not loop
		Assert.Equal(new[] { "100 text T_Title_3 = 00", "180 text T_Title_3 = 34", "200 text T_Title_3 = 00" }, run.All("^text T_Title_3 = "));
		// Skip(1) drops the se34 played on Enter. The SE number wraps from 00 down to 34 and back.
		Assert.Equal(new[] { "190 SE play se34 volume 0.75", "210 SE play se00 volume 0.75" }, run.All("^SE play se(34|00) ").Skip(1));
		Assert.Contains("220 BGM play bgm00 volume 0.5 loop", run.Lines);
		Assert.True(Up(run, 221, "Menu_Option_P"));
	}

	[Fact]
	public void SelectCursorShowsOnArrowsMovesClicksWithEnterRightClicksWithShiftStopsAtTheEdgeAndHidesOnAMouseMove() {
		// Up held from 90 shows the cursor, and Return at 120 clicks the options button. Return at
		// 180 opens the sound test, LeftShift right-clicks at 190, and right held for 100 frames
		// ends at the row's edge.
		var run = new HostRun().Run(Enter + "89 dump\n90 press UpArrow 21\n120 press Return\n121 dump\n130 press RightArrow 40\n"
			+ "180 press Return\n181 dump\n190 press LeftShift\n200 press RightArrow 100\n300 dump\n310 mouse 100 100\n311 dump", FromTitle);
		Assert.Contains("enabled False", run.Dump(89, "SelectCircle"));
		Assert.True(Up(run, 121, "Menu_Option_P"));
		Assert.True(Up(run, 181, "Menu_STest"));
		Assert.Matches(@"^190 BGM play bgm\d\d ", run.All("^BGM play ").Last());
		Assert.Equal((2f, 0.6f), run.Pos(300, "SelectCircle"));
		Assert.Contains("enabled True", run.Dump(300, "SelectCircle"));
		Assert.Contains("enabled False", run.Dump(311, "SelectCircle"));
	}
}
