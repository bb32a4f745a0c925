/*
 * Runs the game host with scripted commands and checks its text output for the splash screen,
 * quality hotkeys and leaving the credits. Each test starts from fresh data; one keeps a LiveHost
 * open to read an object's scale directly.
 */
using Xunit;

public class StartTests : LiveHostTest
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
	public void The_splash_background_fills_the_screen_at_the_resolution_the_game_sets()
	{
		using (var host = new LiveHost("--data " + HostRun.NewData()))
		{
			host.Run("wait 0.1");
			// The object comes back through the host as dynamic, so its transform and scale are
			// resolved at run time.
			dynamic scale = ((dynamic)host.Call("UnityEngine.GameObject", "Find", "ScaleUI")).transform.localScale;
			// At 480x640 a camera view 10 units tall is 7.5 wide; the blank sprite is a unit square.
			Assert.Equal(7.5f, (float)scale.x, 3);
			Assert.Equal(10f, (float)scale.y, 3);
		}
	}

	[Fact]
	public void Quality_keys_step_the_level_within_its_range_and_leaving_restores_it()
	{
		string output = HostRun.Run("--data " + HostRun.NewData(), "key RightControl+Plus", "key LeftControl+Minus", "key LeftControl+Minus", "key Minus", "scene RBROptions");
		// Only matching lines count, in order, so these key presses and the scene change must
		// yield exactly these three.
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
		// The split is on newline only, so any trailing carriage return stays, but the prefix
		// check still matches.
		return System.Array.FindAll(output.Split('\n'), l => l.StartsWith(prefix));
	}
}
