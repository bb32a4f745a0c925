using Xunit;

public class ChapterSelectTests
{
	static string ChapterSelect(string data, params string[] commands)
	{
		return HostRun.Run("RBRChapterSelect --data " + data, commands);
	}

	[Fact]
	public void Each_chapter_shows_its_saved_stars_and_nightmare_diamonds()
	{
		string stars = HostRun.Slots(i => i <= 17 ? 2 : 0), diamonds = HostRun.Slots(i => i == 1 || i == 2 || i == 16 ? 1 : 0);
		string data = HostRun.Saved("{\"chapter\":2,\"progression\":20,\"starsCollected\":" + stars + ",\"diamondsCollected\":" + diamonds + "}");
		string look = HostRun.LastLook(ChapterSelect(data, "look"));
		Assert.Contains("ChapterButtonsChapter/StarsAmt1: \"30/45\"", look);
		Assert.Contains("ChapterButtonsChapter/StarsAmt2: \"4/45\"", look);
		Assert.Contains("ChapterButtonsChapter/DiamondsAmt1: \"2/15\"", look);
		Assert.Contains("ChapterButtonsChapter/DiamondsAmt2: \"1/15\"", look);
		Assert.Contains("StarsNormal/StarsAmtLevel: \"4/45\"", look);
		Assert.Contains("ButtonStageSelect2/Star2", look);
		Assert.DoesNotContain("ButtonStageSelect2/Star3", look);
		Assert.DoesNotContain("ButtonStageSelect3/Star1", look);
	}

	[Fact]
	public void A_fresh_save_opens_chapter_one_with_only_its_first_stage_and_no_mode_buttons()
	{
		string look = HostRun.LastLook(ChapterSelect(HostRun.NewData(), "look"));
		Assert.Contains("StarsNormal/StarsAmtLevel: \"0/45\"", look);
		Assert.Contains("ButtonStageSelect1/Label: \"1-1\"", look);
		Assert.Contains("ButtonStageSelect2/Padlock: [icon_lock]", look);
		Assert.DoesNotContain("ButtonNightmareMode", look);
		Assert.DoesNotContain("ButtonNormalMode", look);
	}

	[Fact]
	public void Browsing_opens_the_highlighted_chapter_and_its_stages_launch_in_it()
	{
		string data = HostRun.Saved("{\"chapter\":1,\"progression\":20,\"starsCollected\":" + HostRun.Slots(i => i <= 16 ? 1 : 0) + "}");
		string output = ChapterSelect(data, "tap ButtonLevelSelectBack", "send ChapterSelectController MoveChapterButton 1",
			"send ChapterSelectController MoveBase 0 800 0.5", "look", "tap ButtonStageSelect7", "look", "tap ButtonStageSelect1", "look");
		string panel = HostRun.Looks(output)[0];
		Assert.Contains("StarsNormal/StarsAmtLevel: \"1/45\"", panel);
		Assert.Contains("ButtonStageSelect1/Star1", panel);
		Assert.Contains("ButtonStageSelect7/Padlock", panel);
		// Open in chapter 1, stage 7 locks again in chapter 2.
		Assert.StartsWith("scene RBRChapterSelect", HostRun.Looks(output)[1]);
		// Chapter 2's first stage opens with its cutscene.
		Assert.Contains("CutscenePanel(Clone): [cutscene2_1]", HostRun.LastLook(output));
	}

	[Fact]
	public void A_chapter_not_yet_reached_does_not_open()
	{
		string data = HostRun.Saved("{\"chapter\":1,\"progression\":10,\"starsCollected\":" + HostRun.Slots(i => i <= 10 ? 1 : 0) + "}");
		string look = HostRun.LastLook(ChapterSelect(data, "tap ButtonLevelSelectBack", "send ChapterSelectController MoveChapterButton 1",
			"send ChapterSelectController MoveBase 0 800 0.5", "look"));
		Assert.Contains("StarsNormal/StarsAmtLevel: \"10/45\"", look);
	}

	[Fact]
	public void Nightmare_mode_opens_reached_three_star_stages_without_a_diamond_and_normal_mode_returns()
	{
		string stars = HostRun.Slots(i => i == 3 ? 2 : i <= 4 ? 3 : 0), diamonds = HostRun.Slots(i => i == 4 ? 1 : 0);
		string data = HostRun.Saved("{\"chapter\":1,\"progression\":3,\"starsCollected\":" + stars + ",\"diamondsCollected\":" + diamonds + "}");
		string output = ChapterSelect(data, "tap ButtonNightmareMode", "look", "tap ButtonNormalMode", "look");
		string nightmare = HostRun.Looks(output)[0];
		Assert.Contains("ChapterButtonsBase/NightmareModeTitle", nightmare);
		Assert.Contains("ButtonStageSelect2/Label", nightmare);
		Assert.Contains("ButtonStageSelect3/Padlock: [icon_lock]", nightmare);
		Assert.Contains("ButtonStageSelect4/Padlock: [checklist]", nightmare);
		Assert.Contains("ButtonStageSelect4/diamond", nightmare);
		Assert.Contains("ButtonStageSelect5/Padlock: [icon_lock]", nightmare);
		Assert.DoesNotContain("/Star1", nightmare);
		Assert.Contains("Analytics: GA design [Game]:Nightmare total play", output);
		string normal = HostRun.LastLook(output);
		Assert.Contains("ChapterButtonsBase/LevelSelectTitle", normal);
		Assert.Contains("ButtonStageSelect3/Star2", normal);
		Assert.DoesNotContain("/diamond", normal);
	}

	[Fact]
	public void The_first_nightmare_stage_grants_one_diamond_once_and_the_grant_is_saved()
	{
		string data = HostRun.Saved("{\"chapter\":1,\"progression\":2}");
		string look = HostRun.LastLook(ChapterSelect(data, "tap ButtonNightmareMode", "look"));
		Assert.Contains("DiamondNightmare/DiamondAmtLevel: \"1/15\"", look);
		Assert.Contains("ButtonStageSelect1/diamond", look);
		Assert.Contains("\"cashOwned\":1,", HostRun.SaveFile(data));
		string again = HostRun.LastLook(ChapterSelect(data, "tap ButtonNightmareMode", "look"));
		Assert.Contains("ChapterButtonsChapter/DiamondsAmt1: \"1/15\"", again);
		Assert.Contains("\"cashOwned\":1,", HostRun.SaveFile(data));
	}

	[Fact]
	public void Back_closes_the_stage_list_then_goes_to_the_main_menu_and_escape_does_the_same()
	{
		string data = HostRun.Saved("{\"chapter\":1,\"progression\":2}");
		string output = ChapterSelect(data, "tap ButtonNightmareMode", "tap ButtonLevelSelectBack", "look", "tap ButtonLevelSelectBack", "look");
		string strip = HostRun.Looks(output)[0];
		Assert.DoesNotContain("ButtonNightmareMode", strip);
		Assert.DoesNotContain("ButtonNormalMode", strip);
		Assert.Contains("ChapterButtonsBase/LevelSelectTitle", strip);
		Assert.StartsWith("scene RBRMainMenu", HostRun.LastLook(output));
		Assert.StartsWith("scene RBRMainMenu", HostRun.LastLook(ChapterSelect(data, "key Escape", "key Escape", "look")));
	}

	[Fact]
	public void A_stage_beyond_the_progression_stays_locked()
	{
		string data = HostRun.Saved("{\"chapter\":1,\"progression\":1}");
		string output = ChapterSelect(data, "tap ButtonStageSelect3", "look");
		Assert.StartsWith("scene RBRChapterSelect", HostRun.LastLook(output));
		Assert.Contains("\"adsTriggerCounter\":0", HostRun.SaveFile(data));
	}

	[Fact]
	public void An_open_stage_loads_the_gameplay_a_cutscene_or_the_loadout_and_counts_for_ads()
	{
		string data = HostRun.Saved("{\"chapter\":1,\"progression\":5}");
		Assert.StartsWith("scene RBRLoading", HostRun.LastLook(ChapterSelect(data, "tap ButtonStageSelect1", "look")));
		Assert.Contains("CutscenePanel(Clone)", HostRun.LastLook(ChapterSelect(data, "tap ButtonStageSelect2", "wait 6.5", "look")));
		Assert.StartsWith("scene RBRLoadout", HostRun.LastLook(ChapterSelect(data, "tap ButtonStageSelect3", "look")));
		// Three taps, and the stage that the first one started.
		Assert.Contains("\"adsTriggerCounter\":4", HostRun.SaveFile(data));
	}

	[Fact]
	public void Stars_and_chapters_reached_send_achievements_and_analytics_once()
	{
		string data = HostRun.Saved("{\"chapter\":2,\"progression\":30,\"starsCollected\":" + HostRun.Slots(i => i <= 30 ? 3 : 0) + "}");
		string output = ChapterSelect(data, "quit");
		Assert.Contains("Social: achievement ACHIEVEMENT_ID_STARS_45 100", output);
		Assert.Contains("Social: achievement ACHIEVEMENT_ID_STARS_90 100", output);
		Assert.DoesNotContain("ACHIEVEMENT_ID_STARS_135", output);
		Assert.Contains("Analytics: GA design [Chapter Finished - Rev 1]:Chapter 2 finished", output);
		Assert.Contains("Analytics: Unity event [TrackScene]  {Scene: Chapter Select: }", output);
		string again = ChapterSelect(data, "quit");
		Assert.DoesNotContain("Chapter Finished", again);
		Assert.Contains("Analytics: GA design [Stars per Chapter]:Stars Chapter 2:totalStars = 45", again);
	}
}
