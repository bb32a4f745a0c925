using Xunit;

public class DiaryTests
{
	[Fact]
	public void Tabs_show_the_saved_records_and_the_entries_the_progression_unlocks_with_their_texts()
	{
		string data = HostRun.Saved("{\"progression\":10,\"zombiesKilled\":120,\"powerUpCollected\":7,\"failCounter\":3,\"bossKilledCounter\":1}");
		string output = HostRun.Run("RBRDiary --data " + data, "look", "tap ButtonDiaryTab0", "tap zombieOption3", "look",
			"tap ButtonDiaryTab1", "tap powerUpOption7", "look", "key Escape", "look");
		string[] looks = HostRun.Looks(output);
		Assert.Contains("RecordValue/LabelZombiesKilled: \"120\"", looks[0]);
		Assert.Contains("RecordValue/LabelPowerUpCollected: \"7\"", looks[0]);
		Assert.Contains("RecordValue/LabelTotalFails: \"3\"", looks[0]);
		Assert.Contains("RecordValue/LabelTotalBossKilled: \"1\"", looks[0]);
		Assert.DoesNotContain("Option", looks[0]);
		Assert.Contains("zombieOption4/Label: \"zombieName4\"", looks[1]);
		Assert.DoesNotContain("zombieOption5", looks[1]);
		Assert.Contains("zombieOption3/Highlight", looks[1]);
		Assert.Contains("DiaryZombiePhoto: [zombie_diary_3]", looks[1]);
		Assert.Contains("LabelDesc: \"zombieName3\\nzombieDesc3\"", looks[1]);
		Assert.DoesNotContain("RecordValue", looks[1]);
		Assert.Contains("powerUpOption8/Label: \"powerUpName8\"", looks[2]);
		Assert.DoesNotContain("powerUpOption9", looks[2]);
		Assert.DoesNotContain("zombieOption", looks[2]);
		Assert.Contains("DiaryPowerUpPhoto: [upgrade6_2]", looks[2]);
		Assert.Contains("LabelDesc: \"powerUpName7\\npowerUpDesc7\"", looks[2]);
		Assert.StartsWith("scene RBRMainMenu", looks[3]);
	}
}
