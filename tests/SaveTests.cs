using Xunit;

public class SaveTests
{
	[Fact]
	public void Options_outlive_the_run_and_a_fresh_folder_starts_from_the_defaults()
	{
		string data = HostRun.NewData();
		HostRun.Run("RBROptions --data " + data, "tap ButtonOptionsMusic", "tap ButtonOptionsSensitivityUp", "tap ButtonOptionsCamera", "quit");
		string again = HostRun.LastLook(HostRun.Run("RBROptions --data " + data, "look"));
		Assert.Contains("ButtonOptionsMusic: [button_music_off]", again);
		Assert.Contains("SensitivityLabel: \"3\"", again);
		Assert.Contains("ButtonOptionsCamera: [button_dynamic]", again);
		string fresh = HostRun.LastLook(HostRun.Run("RBROptions --data " + HostRun.NewData(), "look"));
		Assert.Contains("ButtonOptionsMusic: [button_music]", fresh);
		Assert.Contains("SensitivityLabel: \"2\"", fresh);
		Assert.Contains("ButtonOptionsCamera: [button_static]", fresh);
	}
}
