using Xunit;

public class StartTests
{
	[Fact]
	public void Start_opens_the_splash_screen_with_its_music_and_time_runs()
	{
		string output = HostRun.Run("--data " + HostRun.NewData(), "wait 0.35", "look");
		Assert.Contains("Audio: play Music_MainMenu", output);
		Assert.Contains("scene RBRSplashScreen", output);
		// The loading circle turns 36 degrees every 0.1 s.
		Assert.Contains("UILoadingSpinningCircleController: [loading_circle] turned 252", output);
	}

	[Fact]
	public void Quality_keys_step_the_level_within_its_range_and_leaving_restores_it()
	{
		string output = HostRun.Run("--data " + HostRun.NewData(), "key RightControl+Plus", "key LeftControl+Minus", "key LeftControl+Minus", "key Minus", "scene RBROptions");
		Assert.Equal(new[] { "Quality: Beautiful", "Quality: Good", "Quality: Fantastic" }, Lines(output, "Quality: "));
	}

	[Fact]
	public void Escape_in_the_credits_goes_to_the_options()
	{
		string output = HostRun.Run("RBRCredits --data " + HostRun.NewData(), "key Escape", "look");
		Assert.StartsWith("scene RBROptions", HostRun.LastLook(output));
	}

	static string[] Lines(string output, string prefix)
	{
		return System.Array.FindAll(output.Split('\n'), l => l.StartsWith(prefix));
	}
}
