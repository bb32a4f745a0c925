using Xunit;

public class MainMenuTests
{
	[Fact]
	public void The_endless_button_is_locked_before_chapter_two_and_opens_the_loadout_after()
	{
		string locked = HostRun.Run("RBRMainMenu --data " + HostRun.Saved("{\"progression\":14}"), "look", "tap ButtonEndlessSelectRHR", "look");
		Assert.Contains("ButtonEndlessSelectRHRSprite: [Endless_Locked]", locked);
		Assert.StartsWith("scene RBRMainMenu", HostRun.LastLook(locked));
		string open = HostRun.Run("RBRMainMenu --data " + HostRun.Saved("{\"progression\":15}"), "look", "tap ButtonEndlessSelectRHR", "look");
		Assert.Contains("ButtonEndlessSelectRHRSprite: [Endless_Unlocked]", open);
		Assert.Contains("Analytics: GA design [Game]:Endless Run total play", open);
		Assert.StartsWith("scene RBRLoadout", HostRun.LastLook(open));
	}
}
