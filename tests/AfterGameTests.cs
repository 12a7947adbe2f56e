using System.Collections.Generic;
using System.Linq;
using Xunit;

// After the game: game over and staff roll
public class AfterGameTests {
	// title -> file 1 -> stage 23; right + a jump over the wall lands in the pit: a miss
	const string LoseStage23 = HostRun.ToGame + "190 press RightArrow 300\n320 press C 25\n";

	/// <summary>
	/// The game-over autosave resets lives to 5, keeps the full packs, and refills life to 48.
	/// Button_0 then reloads the lost stage.
	/// </summary>
	[Fact]
	public void LosingTheLastLifeShowsGameOverAndButton0ContinuesTheLostStageFromAnAutosave() {
		var run = new HostRun("File_0_Zanki=1", "File_0_FullPack=3").Run(LoseStage23 + "700 click Button_0\n760 dump", "--scene", "title");
		int over = run.FrameOf("^scene over loaded");
		// The fall at stage 23 costs the last life, so the over scene must load before the click
		// at 700.
		Assert.True(over > 448 && over < 700, "over loaded at " + over);
		Assert.True(run.FrameOf("^BGM play bgm10") > over);
		var s = run.Settings();
		Assert.Equal(1, s["File_0_AutoSaveF"]);
		Assert.Equal(5, s["File_0_Zanki"]);
		Assert.Equal(3, s["File_0_FullPack"]);       // more than one full pack is kept
		Assert.Equal(0, s["File_0_AS_StageM"]);      // group 0: stage 23
		Assert.Equal(48, s["File_0_AS_Life_0"]);
		// A button fades for 46 frames before the next scene loads: 700 + 46.
		Assert.Equal(new List<int> { 156, 700 + 46 }, run.Frames("^scene game loaded"));
		Assert.Equal(new List<int> { 157, 747 }, run.Frames("^BGM play bgm01 "));   // stage 23 area 0 again
		Assert.NotNull(run.Dump(760, "My_1P(Clone)"));
	}

	// with --scene over everything is at its defaults (no lives, no packs, life and energy 0)
	[Fact]
	public void GameOverRefillsAndEachButtonSavesAndLoadsAsTheCodeSays() {
		// Button_0: autosave of a full state; the run ends before the game loads (stage 0 of the defaults)
		var b0 = new HostRun().Run("5 clickat 200 10\n10 click Button_0\n40 dump", "--scene", "over");
		// The empty-space click at frame 5 saved nothing; the only save is at the Button_0 click.
		Assert.Equal(10, b0.FrameOf("^settings saved"));       // the click on empty space did nothing
		Assert.Equal(10, b0.FrameOf("^SE play se02"));
		var s = b0.Settings();
		Assert.Equal(1, s["File_0_AutoSaveF"]);
		Assert.Equal(5, s["File_0_Zanki"]);
		Assert.Equal(1, s["File_0_FullPack"]);
		// The defaults start empty, so this shows the refill: life 48 and every weapon's energy
		// 96.
		Assert.Equal(48, s["File_0_AS_Life_1"]);
		Assert.Equal(96, s["File_0_AS_WeaponE_0_0"]);
		Assert.Equal(96, s["File_0_AS_WeaponE_1_6"]);

		// Button_1: also an autosave, then the title
		var b1 = new HostRun().Run("10 click Button_1\n60 dump", "--scene", "over");
		Assert.Equal(1, b1.Settings()["File_0_AutoSaveF"]);
		// 10 + 46 frames of fade.
		Assert.Equal(56, b1.FrameOf("^scene title loaded"));
		Assert.False(b1.Has("^scene game loaded"));

		// Button_2: no autosave, then the first stage 23 (not cleared), area 0: bgm01
		var b2 = new HostRun().Run("10 click Button_2\n60 dump", "--scene", "over");
		s = b2.Settings();
		Assert.Equal(0, s["File_0_AutoSaveF"]);
		Assert.Equal(5, s["File_0_Zanki"]);
		// Button_2 leaves the autosave stage unwritten.
		Assert.False(s.ContainsKey("File_0_AS_StageM"));
		Assert.Equal(56, b2.FrameOf("^scene game loaded"));
		Assert.Equal(57, b2.FrameOf("^BGM play bgm01"));
	}

	[Fact]
	public void StaffRollShowsTheCreditsOneAfterAnotherThenAnyKeyGoesToTheFirstStage() {
		// Return at 100 comes before the roll ends and must be ignored.
		var run = new HostRun().Run("2 dump\n60 dump\n100 press Return\n200 dump\n4150 press Space\n4210 dump", "--scene", "staff");
		Assert.Equal(1, run.FrameOf("^BGM play bgm08"));
		// Lauren walks in from the right, the others move right, then she jumps
		Assert.True(run.Pos(60, "Lauren").x < run.Pos(2, "Lauren").x);
		Assert.Equal(0.4f, run.Pos(200, "Lauren").x, 3);
		Assert.True(run.Pos(200, "Lauren").y > run.Pos(2, "Lauren").y + 0.5f);
		Assert.True(run.Pos(200, "Phil").x > run.Pos(2, "Phil").x);
		Assert.True(run.Pos(200, "Jude").x > run.Pos(2, "Jude").x);
		// 11 credit lines, one every 6 s from 2 s, each cleared 5 s later, then おしまい
		var shown = run.Lines.Where(l => l.Contains(" text Talk_Lines = ") && !l.EndsWith("= ")).ToList();
		Assert.Equal(12, shown.Count);
		// At 60 frames a second, 2 s is 120 and 6 s is 360. The 11th line shows at 3720 and clears
		// at 4020.
		for (int i = 0; i < 11; i++) { Assert.StartsWith((120 + 360 * i) + " ", shown[i]); }
		Assert.EndsWith(" = スタッフ", shown[0]);
		Assert.EndsWith(" = 製作・著作\\nＺＥＴＡ－ＷＯＲＫＳ", shown[10]);
		// Each clear is an empty text, one per credit line.
		Assert.Equal(11, run.All("^text Talk_Lines = $").Count);
		Assert.StartsWith("4110 ", shown[11]);
		Assert.Contains("お　し　ま　い", shown[11]);
		// the key at frame 100 did nothing; the one after the end fades to the game
		Assert.Equal(4150, run.FrameOf("^SE play"));
		Assert.Equal(4150 + 46, run.FrameOf("^scene game loaded"));
		Assert.Equal(4197, run.FrameOf("^BGM play bgm01"));
	}
}
