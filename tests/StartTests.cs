using Xunit;

// Start-up and title (JOBS 1-3)
public class StartTests {
	[Fact]
	public void LogoPlaysBgmAtTheSavedVolumeAndLoadsTheTitleAtFrame240() {
		var run = new HostRun("BGMVolume=3").Run("239 dump\n241 dump");
		Assert.Equal(1, run.FrameOf(@"^BGM play bgm00 volume 0\.75"));
		Assert.Equal(240, run.FrameOf("^scene title loaded"));
		Assert.Contains("sprite rogo ", run.Dump(239, "rogo"));
	}
}
