using Xunit;

public class OptionsTests
{
	static string Options(string data, params string[] commands)
	{
		return HostRun.Run("RBROptions --data " + data, commands);
	}

	[Fact]
	public void Music_and_sound_switch_their_category_and_sprite()
	{
		string output = Options(HostRun.NewData(), "tap ButtonOptionsMusic", "tap ButtonOptionsSound", "look", "tap ButtonOptionsMusic", "look");
		Assert.Contains("Audio: Music volume 0", output);
		Assert.Contains("Audio: Sound volume 0", output);
		Assert.Contains("ButtonOptionsSound: [button_sound_off]", output);
		Assert.Contains("ButtonOptionsMusic: [button_music_off]", output);
		Assert.Contains("Audio: Music volume 100", output);
		Assert.Contains("Audio: play Music_MainMenu", output);
		Assert.Contains("ButtonOptionsMusic: [button_music]", HostRun.LastLook(output));
	}

	[Fact]
	public void Camera_type_flips_between_static_and_dynamic()
	{
		string output = Options(HostRun.NewData(), "tap ButtonOptionsCamera", "look", "tap ButtonOptionsCamera", "look");
		Assert.Contains("ButtonOptionsCamera: [button_dynamic]", output);
		Assert.Contains("ButtonOptionsCameraLabel: \"optionsDynamic\"", output);
		Assert.Contains("ButtonOptionsCameraLabel: \"optionsStatic\"", HostRun.LastLook(output));
	}

	[Fact]
	public void Sensitivity_stays_between_one_and_three()
	{
		string up = Options(HostRun.NewData(), "tap ButtonOptionsSensitivityUp", "tap ButtonOptionsSensitivityUp", "look");
		Assert.Contains("SensitivityLabel: \"3\"", HostRun.LastLook(up));
		string down = Options(HostRun.NewData(), "tap ButtonOptionsSensitivityDown", "tap ButtonOptionsSensitivityDown", "tap ButtonOptionsSensitivityDown", "look");
		Assert.Contains("SensitivityLabel: \"1\"", HostRun.LastLook(down));
	}

	[Fact]
	public void Control_type_is_chosen_by_the_radio_group_and_the_toggle()
	{
		string data = HostRun.NewData();
		Options(data, "tap ControlType3", "quit");
		Assert.Contains("\"controlType\":2", System.IO.File.ReadAllText(System.IO.Path.Combine(data, "save.es2")));
		string output = Options(HostRun.NewData(), "tap ButtonOptionsControl", "look");
		Assert.Contains("ButtonOptionsControl: [button_tap]", output);
		Assert.Contains("ButtonOptionsControlLabel: \"optionsTap\"", output);
	}

	[Fact]
	public void Only_the_chosen_control_option_shows_its_check_mark()
	{
		string output = Options(HostRun.NewData(), "look", "tap ChangeControlTutorial1", "look");
		string first = HostRun.Looks(output)[0];
		Assert.Contains("ChangeControl0/Checked: [checklist]", first);
		Assert.DoesNotContain("ChangeControl1/Checked", first);
		Assert.DoesNotContain("ChangeControl1/ChangeControlLabel1", first);
		string last = HostRun.LastLook(output);
		Assert.Contains("ChangeControl1/Checked: [checklist]", last);
		Assert.Contains("ChangeControlTutorial1/Checked: [checklist]", last);
		Assert.DoesNotContain("ChangeControl0/Checked", last);
		Assert.DoesNotContain("ChangeControlTutorial0/Checked", last);
	}
}
