using System;
using Xunit;

public class DailyBonusTests
{
	// A save whose last visit was on that date, with the week's first days given and claimed.
	static string Saved(DateTime lastVisit, int daysGiven, int coins)
	{
		string[] days = new string[7];
		for (int i = 0; i < 7; i++) days[i] = i < daysGiven ? "true" : "false";
		string week = "[" + string.Join(",", days) + "]";
		return HostRun.Saved("{\"goldOwned\":" + coins + ",\"lastCheckedDay\":" + lastVisit.Day + ",\"lastCheckedMonth\":" + lastVisit.Month +
			",\"dailyBonusCounter\":" + daysGiven + ",\"bonusAvailable\":" + week + ",\"bonusClaimed\":" + week + "}");
	}

	[Fact]
	public void The_next_day_brings_the_next_step_which_pays_once_and_is_saved()
	{
		string data = Saved(DateTime.Now.AddDays(-1), 1, 50);
		string output = HostRun.Run("RBRDailyBonus --data " + data, "look", "tap DailyBonusButton2", "tap DailyBonusButton2", "look", "key Escape", "look");
		string[] looks = HostRun.Looks(output);
		Assert.Contains("YourCoinsLabel: \"50\"", looks[0]);
		Assert.Contains("CheckList1", looks[0]);
		Assert.Contains("DailyBonusButton2/TextClaim", looks[0]);
		Assert.Contains("FrameBlack3", looks[0]);
		Assert.Contains("YourCoinsLabel: \"250\"", looks[1]);
		Assert.Contains("CheckList2", looks[1]);
		Assert.DoesNotContain("TextClaim", looks[1]);
		Assert.StartsWith("scene RBRSplashScreen", looks[2]);
		string save = HostRun.SaveFile(data);
		Assert.Contains("\"goldOwned\":250,", save);
		Assert.Contains("\"dailyBonusCounter\":2,", save);
		Assert.Contains("\"bonusClaimed\":[true,true,false,", save);
		Assert.Contains("\"lastCheckedDay\":" + DateTime.Now.Day + ",", save);
	}

	[Fact]
	public void A_visit_in_a_new_month_brings_the_next_step_too()
	{
		string data = Saved(DateTime.Now.AddMonths(-1), 6, 0);
		string look = HostRun.LastLook(HostRun.Run("RBRDailyBonus --data " + data, "tap DailyBonusButton7", "look"));
		Assert.Contains("YourDiamondsLabel: \"10\"", look);
		Assert.Contains("CheckList7", look);
		Assert.Contains("\"cashOwned\":10,", HostRun.SaveFile(data));
	}
}
