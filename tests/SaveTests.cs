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

	[Fact]
	public void What_is_loaded_at_start_is_what_the_game_saves_again()
	{
		string data = HostRun.Saved("{\"goldOwned\":500,\"cashOwned\":7,\"weaponLevels\":[1,2,0,0],\"equippedWeapon\":2,\"chapter\":1,\"progression\":2,\"stage\":3}");
		HostRun.Run("RBRChapterSelect --data " + data, "tap ButtonNightmareMode", "quit");
		string save = HostRun.SaveFile(data);
		Assert.Contains("\"goldOwned\":500,", save);
		Assert.Contains("\"cashOwned\":8,", save);
		Assert.Contains("\"weaponLevels\":[1,2,0,0],", save);
		Assert.Contains("\"equippedWeapon\":2,", save);
		Assert.Contains("\"stage\":3,", save);
		Assert.Contains("\"progression\":2,", save);
	}
}
