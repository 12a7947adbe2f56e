// Runs the host (the game's start) as a player does: an input script and a settings file in, the log out.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public sealed class HostRun {
	// title, Enter, files, file 1: the game loads at frame 156 (stage 23, or the hub when File_0_Goal has bit 0)
	public const string ToGame = "5 press Return\n100 click Button_0\n110 click Button_0\n";

	// from the hub's start onto group g's teleporter, then jump: its first stage loads at Loaded(g)
	public static string Teleport(int g) {
		int n = Walk(g);
		// The arrow is held n frames from 230, and C comes 20 frames after it is let go; for g = 1
		// that is 58 frames and C at 308.
		return ToGame + $"230 press RightArrow {n}\n{240 + n + 10} press C\n";
	}
	/// <summary>
	/// 57.6 frames per group past the first, rounded: g = 3 gives 58 + 115.2 = 173.2, so 173.
	/// </summary>
	public static int Walk(int g) { return (int)Math.Round(58 + 57.6 * (g - 1)); }
	/// <summary>
	/// Thirty frames after the C press: g = 1 loads at 240 + 58 + 40 = 338.
	/// </summary>
	public static int Loaded(int g) { return 240 + Walk(g) + 40; }

	/// <summary>
	/// Each Run replaces this while Prefs stays, so a second Run sees what the first saved.
	/// </summary>
	public string[] Lines;
	public readonly string Prefs;

	// a fresh settings file, optionally holding the given "key=value" lines
	public HostRun(params string[] settings) {
		// A new name per instance keeps tests that run in parallel from sharing settings.
		Prefs = Path.Combine(Path.GetTempPath(), "lsnipe-test-" + Guid.NewGuid().ToString("N") + ".prefs");
		if (settings.Length > 0) { File.WriteAllLines(Prefs, settings); }
	}

	// runs the host with this script (lines "FRAME COMMAND ARGS") and these options; keeps the settings file
	public HostRun Run(string script, params string[] options) {
		string file = Path.GetTempFileName();
		File.WriteAllText(file, script);
		var psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
		psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "host.dll"));
		foreach (string o in options) { psi.ArgumentList.Add(o); }
		psi.ArgumentList.Add("--prefs");
		psi.ArgumentList.Add(Prefs);
		psi.ArgumentList.Add(file);
		using (Process p = Process.Start(psi)) {
			// Stderr drains in the background while stdout is read, so neither pipe can fill and
			// stall the host.
			var err = p.StandardError.ReadToEndAsync();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			// RemoveEmptyEntries drops the empty piece after the final newline.
			Lines = output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
			Assert.True(p.ExitCode == 0, "host failed: " + err.Result + "\n" + string.Join("\n", Lines.TakeLast(10)));
			// A log text starting with "error " fails the run even when the exit code is 0.
			Assert.True(!Has("^error "), "a script failed: " + err.Result);
		}
		File.Delete(file);
		return this;
	}

	/// <summary>
	/// Every log line is "FRAME text", and the frame is everything before the first space.
	/// </summary>
	static int FrameOfLine(string line) { return int.Parse(line.Substring(0, line.IndexOf(' '))); }

	// the log lines (without their frame numbers) that match the pattern
	public List<string> All(string pattern) {
		// Patterns see only the text after the frame, so "^" anchors at the text.
		return Lines.Where(l => Regex.IsMatch(l.Substring(l.IndexOf(' ') + 1), pattern)).ToList();
	}
	public bool Has(string pattern) { return All(pattern).Count > 0; }
	// the frames of the lines that match
	public List<int> Frames(string pattern) { return All(pattern).Select(FrameOfLine).ToList(); }
	// the frame of the first line that matches, -1 when none
	public int FrameOf(string pattern) {
		string l = All(pattern).FirstOrDefault();
		return l == null ? -1 : FrameOfLine(l);
	}

	// the lines of the objects of that name in the dump taken at that frame
	public List<string> Dumps(int frame, string name) {
		// The space after the name keeps Button_1 from matching Button_10.
		return Lines.Where(l => l.StartsWith(frame + " dump " + name + " ")).ToList();
	}
	public string Dump(int frame, string name) { return Dumps(frame, name).FirstOrDefault(); }
	// its world position in that dump
	public (float x, float y) Pos(int frame, string name) {
		// A missing object becomes "" so the assert below names it instead of failing on null.
		Match m = Regex.Match(Dump(frame, name) ?? "", @" pos \(([-\d.]+), ([-\d.]+)\)");
		Assert.True(m.Success, name + " is not in the dump at frame " + frame);
		return (float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value));
	}
	// the width of its sprite (the gauges) in that dump
	public float Width(int frame, string name) {
		return float.Parse(Regex.Match(Dump(frame, name), @" size \(([-\d.]+),").Groups[1].Value);
	}

	public Dictionary<string, int> Settings() {
		// Every line must be "key=integer" with distinct keys, or this throws.
		return File.ReadAllLines(Prefs).Select(l => l.Split('=')).ToDictionary(a => a[0], a => int.Parse(a[1]));
	}
}
