/*
 * Plays the game scene through the host as a player would. Each test scripts timed presses from
 * the title through ToGame, then checks the run's log: the frames of scene loads, sounds and
 * settings saves, plus positions, gauge widths, sprites and colours from dumps taken at chosen
 * frames. Later states are reached by seeding settings lines, such as lives or the cleared-stage
 * bits in File_0_Goal, or by chaining ToArea1, Teleport and PressedTo24. The script frame numbers
 * hold only while the scene's timings stay as they are.
 */
using System.Linq;
using Xunit;
using static HostRun;

// The game scene, reached as a player does: title, files, file 1 (stage 23 for a new file).
// Stage 23 area 0: start at tile (2, 7) facing right, a wall at tile 16, a pit at tiles 24-25, the exit at 36.
public class GameTests {
	// from the start: right held, jump over the wall and over the pit, into the exit (area 1 at about 560)
	const string ToArea1 = "190 press RightArrow 380\n320 press C 25\n420 press C 25\n";

	/// <summary>
	/// The game loads at 156, inside the fade-in. Right held during 170-179 leaves the player on
	/// its start tile at 185, and the fade's alpha is 0 by 186. Right pressed again at 200 has
	/// moved the player by 204.
	/// </summary>
	[Fact]
	public void StageStartShowsStage23FromItsFilesAndPlayStartsWhenTheFadeInEnds() {
		var run = new HostRun().Run(ToGame + "170 press RightArrow 10\n185 dump\n186 dump\n200 press RightArrow 4\n204 dump", "--scene", "title");
		Assert.Equal(156, run.FrameOf("^scene game loaded"));
		Assert.Equal(157, run.FrameOf(@"^BGM play bgm01 volume 0\.5 loop"));     // h23_0.csv: bgm 1
		Assert.Equal((-1.44f, -0.5f), run.Pos(185, "My_1P(Clone)"));        // s23.csv: tile (2, 7), not moved during the fade
		Assert.DoesNotContain("flipX", run.Dump(185, @"My_1P(Clone)"));         // facing right
		Assert.Equal(48, run.Width(185, "Life_0"));
		Assert.Contains("color RGBA(0, 0, 0, 0)", run.Dump(186, "FadeChange"));
		Assert.True(run.Pos(204, "My_1P(Clone)").x > -1.44f);
	}

	/// <summary>
	/// Right is held from 190 to 339, so equal positions at 330 and 339 show the wall at tile 16
	/// stopping a player who still presses right. The jump at 350 lands before 410, and the crouch
	/// follows at 420.
	/// </summary>
	[Fact]
	public void MovingWalksScrollsJumpsLandsCrouchesAndStopsAtTheWall() {
		var run = new HostRun().Run(ToGame + "190 press RightArrow 150\n200 dump\n201 dump\n330 dump\n339 dump\n"
			+ "350 press C 20\n365 dump\n410 dump\n420 press DownArrow 10\n425 dump", "--scene", "title");
		// Two consecutive frames give one frame's step: 0.025 world units against 2.5 px means 100
		// px per unit.
		float step = run.Pos(201, "My_1P(Clone)").x - run.Pos(200, "My_1P(Clone)").x;
		Assert.Equal(0.025f, step, 3);                                           // top speed: 2.5 px a frame
		Assert.True(run.Pos(330, "BGParent_Main").x < run.Pos(200, "BGParent_Main").x);   // the view follows
		Assert.Equal(run.Pos(330, "My_1P(Clone)"), run.Pos(339, "My_1P(Clone)"));     // right held, stopped by the wall
		Assert.True(run.Pos(365, "My_1P(Clone)").y > 0f);
		Assert.Equal(350, run.FrameOf("^SE play se07"));                          // jump
		Assert.InRange(run.FrameOf("^SE play se08"), 370, 410);                   // landed
		Assert.Equal(-0.5f, run.Pos(410, "My_1P(Clone)").y, 3);
		Assert.Equal(420, run.FrameOf("^SE play se09"));                          // crouch
		Assert.Contains("sprite pl00_1", run.Dump(425, "My_1P(Clone)"));         // crouching pictures 17/18
	}

	/// <summary>
	/// Twelve shots are tried 8 frames apart, from 200 to 288. Only five shot sounds come before
	/// 258, and five shot objects, dumped as Enemy(Clone), exist at 250.
	/// </summary>
	[Fact]
	public void ShootingFiresAtMostFiveShotsAndWeaponsSwitchWithHold() {
		string shots = string.Concat(Enumerable.Range(0, 12).Select(i => (200 + i * 8) + " press X\n"));
		// Z held from 330 with right pressed at 333 switches the weapon, and Z with up at 363
		// switches back.
		var run = new HostRun("File_0_Goal=2").Run(ToGame + shots + "250 dump\n"
			+ "330 press Z 10\n333 press RightArrow\n341 press X\n345 dump\n360 press Z 10\n363 press UpArrow\n375 dump", "--scene", "title");
		Assert.Equal(5, run.Frames("^SE play se10").Count(f => f < 258));
		Assert.Equal(5, run.Dumps(250, "Enemy(Clone)").Count);
		Assert.Equal(48, run.Width(250, "Weapon_0"));                            // weapon 0 uses no energy
		Assert.Equal(333, run.FrameOf("^SE play se19"));
		Assert.Contains("color RGBA(1, 1, 0, 1)", run.Dump(345, "Weapon_0"));    // weapon 1 (yellow)
		Assert.Equal(47, run.Width(345, "Weapon_0"));                            // 96 - 2 energy, drawn halved
		Assert.Contains("color RGBA(1, 0.5, 0, 1)", run.Dump(375, "Weapon_0"));  // back to weapon 0
	}

	/// <summary>
	/// File_0_Zanki=3 seeds three lives. Right held 205-234 while paused leaves the player unmoved
	/// from 210 to 230. After Return at 240, right held 245-249 moves it again.
	/// </summary>
	[Fact]
	public void PauseStopsPlayShowsLivesAndFullPacksAndResumes() {
		var run = new HostRun("File_0_Zanki=3").Run(ToGame + "200 press Return\n205 press RightArrow 30\n210 dump\n230 dump\n240 press Return\n245 press RightArrow 5\n250 dump", "--scene", "title");
		Assert.Equal(200, run.FrameOf("^SE play se05"));
		Assert.Contains("enabled True", run.Dump(210, "PauseDraw"));
		Assert.Contains("sprite stchr_9 ", run.Dump(210, "Zanki"));               // 3 lives: stChr[3 - 1 + 7]
		Assert.Contains("sprite stchr_8 ", run.Dump(210, "Full"));                // 1 full pack
		Assert.Equal(run.Pos(210, "My_1P(Clone)"), run.Pos(230, "My_1P(Clone)"));
		Assert.Contains("enabled False", run.Dump(250, "PauseDraw"));
		Assert.True(run.Pos(250, "My_1P(Clone)").x > run.Pos(230, "My_1P(Clone)").x);
	}

	/// <summary>
	/// Keypad9 toggles the second player: each press plays se20, the first spawns My_2P and shows
	/// Life_1, and the second removes My_2P and hides Life_1.
	/// </summary>
	[Fact]
	public void SecondPlayerJoinsBeside1PAndLeaves() {
		var run = new HostRun().Run(ToGame + "200 press Keypad9\n210 dump\n260 press Keypad9\n275 dump", "--scene", "title");
		Assert.Equal(2, run.All("^SE play se20").Count);
		Assert.Contains("enabled True", run.Dump(210, "Life_1"));
		Assert.NotNull(run.Dump(210, @"My_2P(Clone)"));
		Assert.Null(run.Dump(275, @"My_2P(Clone)"));
		Assert.Contains("enabled False", run.Dump(275, "Life_1"));
	}

	/// <summary>
	/// ToArea1 reaches area 1 near 560, so the dump at 600 sees its start. Right from 610 reaches
	/// the goal, and the stored Goal of 1 sets bit 0, which ToGame turns into a hub load.
	/// </summary>
	[Fact]
	public void ExitTileLeadsToArea1AndTheGoalClearsTheStageSavesAndGoesToTheHub() {
		var run = new HostRun().Run(ToGame + ToArea1 + "600 dump\n610 press RightArrow 100\n1100 dump", "--scene", "title");
		Assert.Equal((-1.44f, -0.5f), run.Pos(600, "My_1P(Clone)"));         // area 1's start (s23.csv row 1)
		int jingle = run.FrameOf("^BGM play bgm09");
		Assert.True(jingle > 610);
		Assert.Equal(1, run.Settings()["File_0_Goal"]);
		Assert.Equal(0, run.Settings()["File_0_AutoSaveF"]);
		Assert.True(run.FrameOf("^settings saved") > jingle);
		Assert.Equal(2, run.All("^scene game loaded").Count);
	}

	[Fact]
	public void MissLosesALifeAndRestartsAndTheLastLifeEndsInGameOver() {
		// toPit jumps only once, over the wall, and keeps right held, so the player walks into the
		// pit at tiles 24-25.
		string toPit = "190 press RightArrow 300\n320 press C 25\n";
		var run = new HostRun("File_0_Zanki=2").Run(ToGame + toPit + "900 press Return\n901 dump", "--scene", "title");
		int miss = run.FrameOf("^SE play se16");
		Assert.True(miss > 245);
		Assert.InRange(run.Frames("^scene game loaded").Last() - miss, 180, 240);
		// Lives map to stChr[lives - 1 + 7]: two seeded lives minus the miss leave 1, and 1 - 1 +
		// 7 = 7.
		Assert.Contains("sprite stchr_7 ", run.Dump(901, "Zanki"));               // 1 life left
		var last = new HostRun("File_0_Zanki=1").Run(ToGame + toPit + "900 dump", "--scene", "title");
		// FrameOf answers -1 when nothing matches, so a positive frame means the game over scene
		// loaded.
		Assert.True(last.FrameOf("^scene over loaded") > 0);
	}

	// group 2's first stage (3): the walker at x 28 is shot down, the press at x 36 hits twice (48 -> 24)
	static string PressedTo24() {
		// Teleport(2) walks Walk(2) = round(58 + 57.6) = 116 frames and jumps at 366, so stage 3
		// loads at Loaded(2) = 396. Right is held from 430, 36 shots go off from 440 to 720, and
		// left is held from 840 for 40 frames.
		string shots = string.Concat(Enumerable.Range(0, 36).Select(i => (440 + i * 8) + " press X\n"));
		return Teleport(2) + "430 press RightArrow 330\n" + shots + "840 press LeftArrow 40\n";
	}

	[Fact]
	public void HealSpendsAFullPackForEighteenLifeAndRefusesWithoutOne() {
		// With Z held from 898 and X from 899, C at 900 asks for the heal. Dumps at 899 and 901
		// bracket that frame, and the pause at 920 shows the pack count.
		string heal = "898 press Z 10\n899 press X 5\n900 press C\n899 dump\n901 dump\n920 press Return\n921 dump";
		var run = new HostRun("File_0_Goal=1", "File_0_FullPack=1").Run(PressedTo24() + heal, "--scene", "title");
		Assert.Equal(24, run.Width(899, "Life_0"));
		Assert.Contains("900 SE play se17 volume 0.75", run.Lines);
		// 24 + 18 = 42: one full pack adds eighteen to the gauge width.
		Assert.Equal(42, run.Width(901, "Life_0"));
		Assert.Contains("sprite stchr_7 ", run.Dump(921, "Full"));                // no full pack left
		var none = new HostRun("File_0_Goal=1", "File_0_FullPack=0").Run(PressedTo24() + heal, "--scene", "title");
		Assert.Equal(900, none.FrameOf("^SE play se04"));
		Assert.DoesNotContain("900 SE play se17 volume 0.75", none.Lines);
		Assert.Equal(24, none.Width(901, "Life_0"));
	}

	[Fact]
	public void JumpPressedFiveTimesWhilePausedRetiresFromAClearedStageOnly() {
		string retire = "400 press Return\n410 press C\n415 press C\n420 press C\n425 press C\n430 press C\n";
		// Goal=3 has bit 0 set, so ToGame lands in the hub and Teleport(1) loads group 1's first
		// stage at 240 + 58 + 40 = 338. The fifth C at 430, while paused, retires back to the hub
		// as the third scene load.
		var run = new HostRun("File_0_Goal=3", "File_0_AutoSaveF=1").Run(Teleport(1) + retire + "520 dump", "--scene", "title");
		Assert.Equal(430, run.FrameOf("^SE play se03"));
		Assert.Equal(3, run.All("^scene game loaded").Count);
		Assert.Contains(run.Frames("^BGM play bgm07 "), f => f > 430);   // back in the hub (h24_0: bgm 7)
		Assert.Equal(0, run.Settings()["File_0_AutoSaveF"]);
		Assert.Equal(3, run.Settings()["File_0_Goal"]);
		// The same presses 200 frames earlier, in a stage 23 not yet cleared, give no retire sound
		// and no second load.
		var uncleared = new HostRun().Run(ToGame + retire.Replace("400 ", "200 ").Replace("410 ", "210 ").Replace("415 ", "215 ")
			.Replace("420 ", "220 ").Replace("425 ", "225 ").Replace("430 ", "230 ") + "300 dump", "--scene", "title");
		Assert.False(uncleared.Has("^SE play se03"));
		Assert.Single(uncleared.All("^scene game loaded"));
	}

	[Fact]
	public void AutoScrollMovesTheViewByItselfAndAPlayerLeftBehindMisses() {
		// group 2: stage 3's goal (x 1, behind the start) leads to stage 4, which scrolls right by itself
		var run = new HostRun("File_0_Goal=1").Run(Teleport(2) + "430 press LeftArrow 30\n800 dump\n900 dump\n1400 dump", "--scene", "title");
		// The loads are the hub at 156, stage 3 at 396, and stage 4 at 740, reached by walking
		// left 430-459 into stage 3's goal.
		Assert.Equal(740, run.Frames("^scene game loaded")[2]);
		// -0.5 world units over 100 frames is 0.005 a frame, or 0.5 px at 100 px per unit.
		Assert.Equal(-0.5f, run.Pos(900, "BGParent_Main").x - run.Pos(800, "BGParent_Main").x, 3);   // 0.5 px a frame
		Assert.True(run.Pos(900, "My_1P(Clone)").x < run.Pos(800, "My_1P(Clone)").x);              // left behind
		Assert.InRange(run.FrameOf("^SE play se16"), 1000, 1300);
		Assert.Equal(4, run.All("^scene game loaded").Count);                     // the stage restarts
	}
}
