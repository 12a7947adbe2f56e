// The host: plays the Unity player's part for the game's scripts. It builds the scenes (Scenes.cs),
// runs the frames, feeds the input script and prints the engine stand-in's log.
//   host [--scene NAME] [--platform Android|IPhonePlayer] [--frames N] [--prefs FILE] [SCRIPT]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

static class Program {
	static int Main(string[] args) {
		string scene = "logo", script = null, prefs = "lsnipe.prefs";
		int frames = -1;
		RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		for (int i = 0; i < args.Length; i++) {
			switch (args[i]) {
			case "--scene": scene = args[++i]; break;
			case "--platform": platform = Enum.Parse<RuntimePlatform>(args[++i]); break;
			case "--frames": frames = int.Parse(args[++i]); break;
			case "--prefs": prefs = args[++i]; break;
			default: script = args[i]; break;
			}
		}
		List<Step> steps = script == null ? new List<Step>() : Script.Parse(File.ReadAllLines(script));
		if (frames < 0) { frames = steps.Count == 0 ? 0 : steps.Max(s => s.Frame); }

		Engine.SetPlatform(platform);
		Engine.OpenPrefs(prefs);
		Scenes.DefineAssets();
		Engine.BuildScene = Scenes.Build;
		Engine.Start(scene);
		for (int f = 1; f <= frames; f++) {
			foreach (Step s in steps.Where(s => s.Frame == f && !s.AfterFrame)) { s.Run(); }
			Engine.SetTouches(Script.touches.Select(t => t.pos));
			Engine.Step();
			foreach (Step s in steps.Where(s => s.Frame == f && s.AfterFrame)) { s.Run(); }
		}
		Console.Out.Flush();
		return 0;
	}
}

class Step {
	public int Frame;
	public bool AfterFrame;
	public Action Run;
}

// input script: one "FRAME COMMAND ARGS" a line, '#' starts a comment
static class Script {
	internal static readonly List<(Vector2 pos, int until)> touches = new List<(Vector2, int)>();

	public static List<Step> Parse(string[] lines) {
		var steps = new List<Step>();
		foreach (string raw in lines) {
			string line = raw.Split('#')[0].Trim();
			if (line == "") { continue; }
			string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			int f = int.Parse(a[0]);
			void At(int frame, Action run) { steps.Add(new Step { Frame = frame, Run = run }); }
			int Arg(int i, int def) { return a.Length > i ? int.Parse(a[i]) : def; }
			switch (a[1]) {
			case "press": {         // press KEY [FRAMES]: hold a key (or pad button) down
				KeyCode k = Enum.Parse<KeyCode>(a[2]);
				At(f, () => Engine.SetKey(k, true));
				At(f + Arg(3, 1), () => Engine.SetKey(k, false));
				break;
			}
			case "click": {         // click NAME|TAG [BUTTON] [FRAMES]: the mouse on an active object, button down
				int b = Arg(3, 0);
				At(f, () => { Engine.SetMousePosition(Engine.ScreenPointOf(Target(a[2]))); Engine.SetMouseButton(b, true); });
				At(f + Arg(4, 1), () => Engine.SetMouseButton(b, false));
				break;
			}
			case "clickat": {       // clickat X Y [BUTTON] [FRAMES]: a click at a screen point (400 x 240)
				int b = Arg(4, 0);
				At(f, () => { Engine.SetMousePosition(new Vector3(float.Parse(a[2]), float.Parse(a[3]), 0)); Engine.SetMouseButton(b, true); });
				At(f + Arg(5, 1), () => Engine.SetMouseButton(b, false));
				break;
			}
			case "mouse":           // mouse X Y: move the mouse
				At(f, () => Engine.SetMousePosition(new Vector3(float.Parse(a[2]), float.Parse(a[3]), 0)));
				break;
			case "axis":            // axis X_1P|Y_1P|X_2P|Y_2P VALUE: a pad axis, kept until set again
				At(f, () => Engine.SetAxis(a[2], float.Parse(a[3])));
				break;
			case "touch": {         // touch NAME|TAG [FRAMES]: a finger on an active object (phones)
				int until = f + Arg(3, 1);
				At(f, () => touches.Add(((Vector2)Engine.ScreenPointOf(Target(a[2])), until)));
				At(until, () => touches.RemoveAll(t => t.until == until));
				break;
			}
			case "touchat": {       // touchat X Y [FRAMES]: a finger at a screen point
				int until = f + Arg(4, 1);
				At(f, () => touches.Add((new Vector2(float.Parse(a[2]), float.Parse(a[3])), until)));
				At(until, () => touches.RemoveAll(t => t.until == until));
				break;
			}
			case "dump":            // dump: every active object with a sprite or text, after the frame
				steps.Add(new Step { Frame = f, AfterFrame = true, Run = Engine.Dump });
				break;
			default:
				throw new FormatException("unknown command: " + raw);
			}
		}
		return steps;
	}

	static GameObject Target(string nameOrTag) {
		GameObject go = Engine.FindActive(nameOrTag);
		if (go == null) { throw new InvalidOperationException("no active object named or tagged " + nameOrTag + " at frame " + Engine.Frame); }
		return go;
	}
}
