using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static HostRun;

// Enemies, items, lifts, bosses and the hub's teleporters, played through the host on the
// stage data in Resources/Stages: the hub (24) starts at x 8 with the teleporters of the title at x 2 and of
// group g at x 6g+8; each group's stages have their goal tile at x 1, behind the start (x 3, facing right).
public class EnemyTests {
	/// <summary>
	/// The trailing newline lets scripts be concatenated.
	/// </summary>
	static string Lines(params string[] lines) { return string.Join("\n", lines) + "\n"; }
	/// <summary>
	/// from is inclusive and to exclusive. Every(741, 761, 2, ...) gives 741, 743 … 759: ten
	/// frames.
	/// </summary>
	static string Every(int from, int to, int step, string command) {
		var s = new StringBuilder();
		for (int f = from; f < to; f += step) { s.Append(f).Append(' ').Append(command).Append('\n'); }
		return s.ToString();
	}

	static List<string> Enemies(HostRun run, int frame) {
		return run.Dumps(frame, "Enemy(Clone)");
	}
	/// <summary>
	/// Returns an empty string when the line has no sprite, so StartsWith checks fail rather than
	/// throw.
	/// </summary>
	static string Sprite(string dumpLine) { return Regex.Match(dumpLine, @" sprite (\S+) ").Groups[1].Value; }
	static string Color(string dumpLine) { return Regex.Match(dumpLine, @" color (RGBA\([^)]*\))").Groups[1].Value; }
	static float X(string dumpLine) {
		return float.Parse(Regex.Match(dumpLine, @" pos \(([-\d.]+),").Groups[1].Value, CultureInfo.InvariantCulture);
	}
	// the walker (type 0) in a dump, as its world x (screen x less the map's offset), or null when absent
	static float? Walker(HostRun run, int frame) {
		string l = Enemies(run, frame).FirstOrDefault(e => Sprite(e).StartsWith("en00_"));
		// The map scrolls, so the screen x minus BGParent_Main's x keeps positions comparable
		// between frames.
		return l == null ? null : X(l) - run.Pos(frame, "BGParent_Main").x;
	}

	[Fact]
	public void AnEnemyAheadAppearsWalksAtThePlayerHurtsHimExplodesUnderShotsAndReturnsOnlyAfterItsDelay() {
		// stage 3 (group 2) loads at 396: a walker waits at x 28, out of the first view
		var run = new HostRun("File_0_Goal=1").Run(Teleport(2)
			+ Lines("430 press RightArrow 140", "540 dump", "560 dump", "600 dump", "725 dump", "735 dump")
			+ Every(741, 761, 2, "dump")
			+ Lines("800 press LeftArrow 1") + Every(805, 890, 15, "press X")
			+ Lines("900 press LeftArrow 60", "970 press RightArrow 60", "1050 dump",
				"1800 press LeftArrow 60", "1870 press RightArrow 60", "1950 dump"),
			"--scene", "title");
		Assert.Null(Walker(run, 540));
		Assert.NotNull(Walker(run, 560));
		Assert.True(Walker(run, 600) < Walker(run, 560) && Walker(run, 725) < Walker(run, 600), "the walker walks at the player");

		// One hit costs 4 of the 48 life.
		int hit = run.FrameOf("^SE play se15 ");
		Assert.InRange(hit, 726, 735);
		Assert.Equal(48, run.Width(725, "Life_0"));
		Assert.Equal(44, run.Width(735, "Life_0"));
		Assert.Equal("pl00_27", Sprite(run.Dump(735, "My_1P(Clone)")));
		// These are the ten dumps from 741 to 759.
		var colours = Enumerable.Range(0, 10).Select(i => Color(run.Dump(741 + 2 * i, "My_1P(Clone)"))).Distinct().ToList();
		Assert.True(colours.Count >= 2, "the player blinks after the hit: " + string.Join(" ", colours));

		int boom = run.FrameOf("^SE play se28 ");
		Assert.InRange(boom, 806, 890);
		Assert.Equal(3, run.All("^SE play se26 ").Count);
		// The walker's return delay is 900 frames.
		Assert.Null(Walker(run, 1050));     // beaten at ~880: the view passed its place again before its 900 frames
		Assert.NotNull(Walker(run, 1950));  // and after them it is back
	}

	[Fact]
	public void EveryPlaceableKindRunsInPlay() {
		// each group: its first and second stage for 300 frames each, then its boss's stage for 600 frames, shooting;
		// stage 6 (group 3's first) holds the kinds 0-18 at once; the teleporters (43) run in the hub every time.
		// Boss 25 is stage 21's, in group 7, whose teleporter loads demo_0 (not in this project): not reachable here.
		string[] bosses = { "bo00_", "bo01_", "bo02_", "bo03", "bo04_", "bo05_" };
		for (int g = 1; g <= 6; g++) {
			// Each of the two normal stages gets 300 frames of play plus 310 for its goal and the
			// next load, so the boss stage must be loaded by b.
			int l = Loaded(g), b = l + 2 * (300 + 310);
			var run = new HostRun("File_0_Goal=127").Run(Teleport(g)
				+ Lines($"{l + 60} dump", $"{l + 300} press LeftArrow 30", $"{l + 610 + 300} press LeftArrow 30")
				+ Every(b + 10, b + 600, 12, "press X") + Lines($"{b + 100} dump", $"{b + 600} dump"),
				"--scene", "title");
			var loads = run.Frames("^scene game loaded$");
			// The loads are the hub, the group's two stages and the boss stage.
			Assert.True(loads.Count == 4 && loads[3] <= b, "group " + g + ": " + string.Join(" ", loads));
			Assert.Contains("enabled True", run.Dump(b + 100, "Life_2"));
			Assert.Contains(Enemies(run, b + 100), e => Sprite(e).StartsWith(bosses[g - 1]));
			Assert.NotNull(run.Dump(b + 600, "My_1P(Clone)"));
			if (g == 3) {
				// Format "00" gives en00 … en18.
				var kinds = Enemies(run, l + 60).Select(e => Sprite(e)).ToList();
				for (int k = 0; k <= 18; k++) {
					Assert.Contains(kinds, s => s.StartsWith("en" + k.ToString("00")));
				}
			}
		}
	}

	[Fact]
	public void WalkingIntoItemsGivesWhatTheirKindSays() {
		// stage 0: the stage's weapon (x 6), a life (8), a full pack (10), energy small and big (13, 14),
		// then a walker comes, and life small and big (22, 23)
		var run = new HostRun("File_0_Goal=1").Run(Teleport(1)
			+ Lines("380 press RightArrow 80", "470 dump", "480 press X", "500 press X", "540 dump",
				"550 press RightArrow 200", "560 dump", "650 dump", "660 dump", "770 press Return", "775 dump"),
			"--scene", "title");
		Assert.Equal(3, run.All("^SE play se18 ").Count);
		Assert.True(run.FrameOf("^SE play se18 ") < 470);
		Assert.Equal("RGBA(1, 1, 0, 1)", Color(run.Dump(470, "WIcon_0")));     // group 1's weapon colour
		Assert.Equal(48, run.Width(470, "Weapon_0"));
		Assert.True(run.Width(540, "Weapon_0") < 48, "its shots use energy");
		Assert.Equal(48, run.Width(560, "Weapon_0"));                            // the energy item refills it
		// 48 - 4 for the hit, + 2 for the small life.
		Assert.Equal(46, run.Width(650, "Life_0"));                              // hit (-4), small life (+2)
		Assert.Equal(48, run.Width(660, "Life_0"));                              // big life
		// Zanki shows sprite 7 + lives - 1, and Full shows 7 + packs: 6 lives gives 12 and 2 packs
		// gives 9.
		Assert.Contains("sprite stchr_12 ", run.Dump(775, "Zanki"));             // 5 lives + 1 (the sprite is 7 + lives - 1)
		Assert.Contains("sprite stchr_9 ", run.Dump(775, "Full"));               // 1 full pack + 1
	}

	[Fact]
	public void StandingOnALiftCarriesThePlayer() {
		// stage 0's goal (x 1) to stage 1, which loads at 690: a lift that rises while ridden, flush in a pit at x 9-11
		var run = new HostRun("File_0_Goal=1").Run(Teleport(1)
			+ Lines("380 press LeftArrow 30", "725 dump", "730 press RightArrow 66", "800 dump", "830 dump"),
			"--scene", "title");
		// The hub, stage 0 and stage 1.
		Assert.Equal(new List<int> { 156, 338, 690 }, run.Frames("^scene game loaded$"));
		float y0 = run.Pos(725, "My_1P(Clone)").y, y1 = run.Pos(800, "My_1P(Clone)").y, y2 = run.Pos(830, "My_1P(Clone)").y;
		Assert.True(y0 < y1 && y1 < y2, $"the player rises with the lift: {y0} {y1} {y2}");
		// No miss sound, so the player never fell into the pit.
		Assert.False(run.Has("^SE play se16 "));
	}

	[Fact]
	public void ABossShowsItsGaugeAndBeatingItClearsTheGroupAndSaves() {
		// group 2: stages 3 and 4 by their goals, then stage 5's boss (20) loads at 1096; weapon 6 (owned by goal 6),
		// then weapon 0, shots every 12 frames
		int b = Loaded(2) + 740;
		var run = new HostRun("File_0_Goal=65").Run(Teleport(2)
			+ Lines($"{Loaded(2) + 40} press LeftArrow 30", $"{Loaded(2) + 390} press LeftArrow 30", $"{b - 60} dump", $"{b} dump",
				$"{b} press Z 6", $"{b + 2} press LeftArrow 1", $"{b + 502} press Z 8", $"{b + 505} press UpArrow 1")
			+ Every(b + 10, b + 2800, 12, "press X"),
			"--scene", "title");
		Assert.Contains("enabled False", run.Dump(b - 60, "Life_2"));
		Assert.Contains("enabled True", run.Dump(b, "Life_2"));
		int beaten = run.FrameOf("^SE play se29 ");
		Assert.True(beaten > b, "the boss is beaten");
		int jingle = run.Frames("^BGM play bgm09 ").DefaultIfEmpty(-1).Last();
		Assert.True(jingle > beaten, "the clear jingle after the boss");
		Assert.Contains(run.Frames("^settings saved$"), f => f > jingle);
		// File_0_Goal holds one bit per goal. 65 has bits 0 and 6, and the clear adds bit 2: 65 +
		// 4 = 69.
		Assert.Equal(69, run.Settings()["File_0_Goal"]);                          // group 2 marked cleared
		Assert.Equal(0, run.Settings()["File_0_AutoSaveF"]);
		Assert.True(run.Frames("^scene game loaded$").Last() > jingle, "back to the hub");
		Assert.Contains(run.Frames("^BGM play bgm07 "), f => f > jingle);   // the hub's
	}

	[Fact]
	public void ABeatenBossesCoreFadesOutWithIt() {
		// group 5: stage 14 (boss 23) loads at 1268 and is set up by 1308; weapon 6, walk past its shield while it is open, then jump and shoot
		int b = Loaded(5) + 740;
		var run = new HostRun("File_0_Goal=127").Run(Teleport(5)
			+ Lines($"{Loaded(5) + 40} press LeftArrow 30", $"{Loaded(5) + 390} press LeftArrow 30", $"{b} press Z 6",
				$"{b + 2} press LeftArrow 1", $"{b + 32} press RightArrow 108", $"{b + 642} dump")
			+ Every(b + 142, b + 500, 30, "press C 20") + Every(b + 150, b + 500, 30, "press X"),
			"--scene", "title");
		Assert.InRange(run.FrameOf("^SE play se29 "), b, b + 500);
		var es = Enemies(run, b + 642);
		// The core and the boss must have the same colour at the same frame, so they fade
		// together.
		Assert.Equal(Color(es.Single(e => Sprite(e).StartsWith("bo04_"))), Color(es.Single(e => Sprite(e).StartsWith("bc03_"))));
	}

	[Fact]
	public void AGroupTeleporterShowsWhetherTheGroupIsClearedAndWarpsToItsFirstStage() {
		// goals 0 and 2: group 1 is not cleared (green), group 2 is (orange)
		var run = new HostRun("File_0_Goal=5").Run(Teleport(1) + Lines("300 dump", "400 dump"), "--scene", "title");
		var tps = Enemies(run, 300).Where(e => Sprite(e).StartsWith("ef03_")).OrderBy(X).ToList();
		// The group 1 and group 2 teleporters sit 6 tiles apart: 0.89 - (-0.55) = 1.44, so a tile
		// is 0.24.
		var g1 = tps.Single(e => Math.Abs(X(e) + 0.55f) < 0.05f);
		var g2 = tps.Single(e => Math.Abs(X(e) - 0.89f) < 0.05f);
		Assert.StartsWith("RGBA(0, 0.8, 0, ", Color(g1));
		Assert.StartsWith("RGBA(1, 0.5, 0, ", Color(g2));
		Assert.Equal("ef03_1", Sprite(g1));                                         // stood on
		Assert.Equal(308, run.Frames("^SE play se34 ").DefaultIfEmpty(-1).Last());
		Assert.Equal(new List<int> { 156, 338 }, run.Frames("^scene game loaded$"));
		Assert.True(run.FrameOf("^BGM play bgm02 ") > 338, "stage 0's BGM");
	}

	[Fact]
	public void TheFarLeftTeleporterGoesToTheTitle() {
		// The hub starts at x 8, and 58 frames left reach the title's teleporter at x 2.
		var run = new HostRun("File_0_Goal=1").Run(ToGame + Lines("230 press LeftArrow 58", "310 press C", "360 dump"), "--scene", "title");
		Assert.Equal(310, run.Frames("^SE play se34 ").DefaultIfEmpty(-1).Last());
		// Frame 0 is the first title, and 340 is the return.
		Assert.Equal(new List<int> { 0, 340 }, run.Frames("^scene title loaded$"));
	}
}
