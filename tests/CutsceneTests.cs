using Xunit;

public class CutsceneTests
{
	[Fact]
	public void A_tap_completes_the_page_and_the_next_tap_goes_on()
	{
		string data = HostRun.Saved("{\"chapter\":2,\"progression\":15}");
		string output = HostRun.Run("RBRChapterSelect --data " + data, "tap ButtonStageSelect1", "look", "hold Fire1 0.03", "wait 0.2", "look", "hold Fire1 0.03", "look");
		string[] looks = HostRun.Looks(output);
		string first = looks[0], page = looks[1];
		Assert.Contains("[cutscene2_1]", first);
		Assert.DoesNotContain("[cutscene2_2]", first);
		Assert.DoesNotContain("TouchToSkip", first);
		for (int panel = 1; panel <= 7; panel++) Assert.Contains("[cutscene2_" + panel + "]", page);
		Assert.Contains("TouchToSkip: [touch_to_skip]", page);
		Assert.StartsWith("scene RBRLoadout", HostRun.LastLook(output));
	}

	[Fact]
	public void A_longer_tap_completes_the_page_and_waits_for_the_next()
	{
		string data = HostRun.Saved("{\"chapter\":2,\"progression\":15}");
		string output = HostRun.Run("RBRChapterSelect --data " + data, "tap ButtonStageSelect1", "hold Fire1 0.5", "look", "hold Fire1 0.03", "look");
		string page = HostRun.Looks(output)[0];
		Assert.StartsWith("scene RBRCutscene", page);
		Assert.Contains("TouchToSkip: [touch_to_skip]", page);
		Assert.StartsWith("scene RBRLoadout", HostRun.LastLook(output));
	}
}
