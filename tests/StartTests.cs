/*
 * Checks the logo, run with no scene option, and the title: sounds, scene loads, texts and the
 * fade's alpha, all read from each run's log.
 */
using System;
using Xunit;

// Start-up and title
public class StartTests {
	/// <summary>
	/// Returns the fourth RGBA component of FadeChange as logged text, such as "1" or "0".
	/// </summary>
	static string Alpha(HostRun run, int frame) {
		return System.Text.RegularExpressions.Regex.Match(run.Dump(frame, "FadeChange"), @"color RGBA\([^,]+, [^,]+, [^,]+, ([\d.]+)\)").Groups[1].Value;
	}

	[Fact]
	public void LogoPlaysBgmAtTheSavedVolumeFadesInAndOutAndLoadsTheTitleAtFrame240() {
		// BGMVolume=3 plays at 3 × 0.25 = 0.75. The alpha goes 1, 0, 1 around the title load at
		// 240.
		var run = new HostRun("BGMVolume=3").Run("1 dump\n100 dump\n239 dump\n241 dump");
		Assert.Equal(1, run.FrameOf(@"^BGM play bgm00 volume 0\.75"));
		Assert.Equal(240, run.FrameOf("^scene title loaded"));
		Assert.Equal(new[] { "1", "0", "1" }, new[] { Alpha(run, 1), Alpha(run, 100), Alpha(run, 239) });
		Assert.Contains("sprite rogo ", run.Dump(239, "rogo"));
	}

	[Fact]
	public void LogoShowsACharacterWhenASaveFileExists() {
		// A saved file, here File_3_Goal alone, makes the logo show one of chara_0 to chara_11.
		var run = new HostRun("File_3_Goal=0").Run("2 dump");
		Assert.Matches(@" sprite chara_([0-9]|1[01]) ", run.Dump(2, "rogo"));
	}

	[Fact]
	public void TitleReadsTheSavedSettingsAndEnterBlinksLaurenFadesAndLoadsTheMenus() {
		// SEVolume=3 gives 3 × 0.375 = 1.125. The seeded keys 0 and 18 show as A and BackSpace in
		// the keyboard view at 110.
		var run = new HostRun("BGMVolume=1", "SEVolume=3", "KeyConfig_0_0=0", "KeyConfig_0_7=18")
			.Run("5 press Return\n6 dump\n11 dump\n79 dump\n90 click Button_1\n100 click Button_0\n110 click Button_0", "--scene", "title");
		Assert.Equal(1, run.FrameOf(@"^text T_Press = 画面をクリックだ！"));
		Assert.Equal(1, run.FrameOf(@"^text T_Copyright = \(C\) BRINOBEX 2020-" + DateTime.Now.Year + "$"));
		Assert.Equal(1, run.FrameOf(@"^BGM play bgm00 volume 0\.25 loop"));
		Assert.Equal(5, run.FrameOf(@"^SE play se34 volume 1\.125"));
		Assert.Contains("sprite title_3 ", run.Dump(6, "Lauren"));
		Assert.Contains("sprite title_2 ", run.Dump(11, "Lauren"));
		Assert.Equal("1", Alpha(run, 79));
		Assert.Equal(80, run.FrameOf("^scene titlesel loaded"));
		Assert.Equal(110, run.FrameOf(@"^text T_Title_0 = 上　：A\\n下　：↓.*停止：BackSpace$"));
	}

	[Fact]
	public void PrivacyLinkOpensTheUrlWithoutStartingAndAClickOnEmptySpaceStarts() {
		// The privacy link starts nothing. A click on empty space at 60 loads the menus at 135,
		// the same 75 frames that Enter at 5 takes.
		var run = new HostRun().Run("5 click PrivacyLink\n60 clickat 50 50\n135 dump", "--scene", "title");
		Assert.Equal(5, run.FrameOf(@"^open URL https://\S+privacy$"));
		Assert.Equal(60, run.FrameOf("^SE play se34"));
		Assert.Equal(135, run.FrameOf("^scene titlesel loaded"));
	}
}
