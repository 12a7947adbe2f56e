using Xunit;

// Phones, with --platform Android
public class PhoneTests {
	[Fact]
	public void OnPhonesTheTitleAsksForATapAndTheOnScreenButtonsDriveThePlayer() {
		// Phones start on a tap anywhere and reach the game at 156, as Enter and two clicks do on
		// desktops.
		var run = new HostRun().Run(
			"5 touchat 200 40\n100 touch Button_0\n110 touch Button_0\n" +   // tap on empty space, files, file 1
			"200 dump\n210 touch TB_Right 30\n240 dump\n" +
			"250 touch TB_Jump 5\n260 dump\n300 dump\n" +
			"320 touch TB_Right 20\n320 touch TB_Jump 5\n330 dump\n" +        // two fingers at once
			"400 touch TB_Pause\n401 dump", "--scene", "title", "--platform", "Android");
		Assert.Equal(1, run.FrameOf("^text T_Press = 画面をタップだ！$"));
		Assert.Equal(5, run.FrameOf("^SE play se34 "));
		Assert.Equal(80, run.FrameOf("^scene titlesel loaded"));
		Assert.Equal(156, run.FrameOf("^scene game loaded"));
		const string me = "My_1P(Clone)";
		Assert.True(run.Pos(240, me).x > run.Pos(200, me).x + 0.3f, "TB_Right walks right");
		Assert.True(run.Pos(260, me).y > run.Pos(240, me).y + 0.3f, "TB_Jump jumps");
		// These are equal to three decimal places.
		Assert.Equal(run.Pos(240, me).y, run.Pos(300, me).y, 3);             // and lands
		Assert.Equal(run.Pos(240, me).x, run.Pos(260, me).x, 3);             // jump alone does not walk
		// Walking during the jump is checked against a smaller step, 0.1.
		Assert.True(run.Pos(330, me).x > run.Pos(300, me).x + 0.1f, "right and jump together: right");
		Assert.True(run.Pos(330, me).y > run.Pos(300, me).y + 0.3f, "right and jump together: jump");
		Assert.Equal(400, run.FrameOf("^SE play se05 "));
		// The pause shows both PauseDraw and Zanki.
		Assert.Contains("enabled True", run.Dump(401, "PauseDraw"));
		Assert.Contains("enabled True", run.Dump(401, "Zanki"));
		Assert.Contains("enabled False", run.Dump(300, "PauseDraw"));
	}

	// "click Menu_Option_A 2" is a probe, not a player's move: the middle button on that menu's middle
	// (no button there, nothing reads button 2); the host stops with "no active object named
	// Menu_Option_A" when that menu is not the one shown (desktops open Menu_Option_P).
	[Fact]
	public void OnPhonesOptionsOpenMenuAWhoseSubmenusReturnToItAndTheCursorStaysOff() {
		// The host starts at titlesel, so the menus are up from the first frame and no tap is
		// needed.
		var run = new HostRun().Run(
			"10 touch Button_1\n20 click Menu_Option_A 2\n25 press DownArrow 5\n31 dump\n" +
			"40 touch Button_1\n50 touch Button_8\n60 click Menu_Option_A 2\n" +     // volume, back
			"70 touch Button_2\n80 touch Button_6\n90 click Menu_Option_A 2\n" +     // sound test, back
			"100 touch Button_0\n110 touch Button_4\n120 click Menu_Option_A 2\n" +  // key config, back
			"130 touch Button_3\n140 touch Button_0", "--scene", "titlesel", "--platform", "Android");
		// Five frames of DownArrow leave the cursor hidden on phones.
		Assert.Contains("enabled False", run.Dump(31, "SelectCircle"));          // arrows show it on desktops
		Assert.Equal(50, run.FrameOf("^settings saved"));                        // Button_1 of A was the volume menu
		Assert.Equal(70, run.FrameOf("^text T_Title_1 = 00"));                   // Button_2 of A was the sound test
		Assert.Contains(run.Lines, l => l.StartsWith("80 BGM play bgm00 "));     // sound test's back restores BGM 0
		Assert.Equal(140, run.FrameOf("^text T_Button_0 = "));                   // Button_3 of A: the main menu again
	}
}
