using Xunit;

public class PremiumShopTests : LiveHostTest
{
	const string Store = "com.dorvilor.redheadredemption.";

	[Fact]
	public void An_item_opens_its_confirmation_which_No_and_Escape_close_and_Escape_then_leaves()
	{
		string data = HostRun.Saved("{\"cashOwned\":7}");
		string output = HostRun.Run("RBRPremiumShop --data " + data, "tap PremiumSelectionButton3", "look", "tap ButtonPremiumConfirmationNo", "look",
			"tap PremiumSelectionButton8", "key Escape", "look", "key Escape", "look");
		string[] looks = HostRun.Looks(output);
		Assert.Contains("PremiumSelectionButton3/NameLabel: \"premName3\"", looks[0]);
		Assert.Contains("PremiumConfirmation/SpriteIcon: [icon_premium_3]", looks[0]);
		Assert.Contains("PremiumConfirmation/PremiumDescText: \"premConfirm3\"", looks[0]);
		Assert.Contains("PremiumConfirmation/YourDiamonds: \"7\"", looks[0]);
		Assert.DoesNotContain("PremiumConfirmation/", looks[1]);
		Assert.StartsWith("scene RBRPremiumShop", looks[2]);
		Assert.DoesNotContain("PremiumConfirmation/", looks[2]);
		Assert.StartsWith("scene RBRSplashScreen", looks[3]);
	}

	[Fact]
	public void A_pack_is_sent_to_the_store_which_answers_unpaid()
	{
		string data = HostRun.Saved("{\"cashOwned\":5}");
		string output = HostRun.Run("RBRPremiumShop --data " + data, "tap PremiumSelectionButton7", "tap ButtonPremiumConfirmationYes", "look",
			"tap ButtonInAppOkay2", "tap PremiumSelectionButton1", "look");
		string[] looks = HostRun.Looks(output);
		Assert.Contains("purchase of " + Store + "bigchestdiamond sent to the store", output);
		Assert.Contains("NotifFailed: [notif_failed]", looks[0]);
		Assert.DoesNotContain("NotifSuccess", looks[0]);
		Assert.DoesNotContain("NotifFailed", looks[1]);
		Assert.Contains("PremiumConfirmation/YourDiamonds: \"5\"", looks[1]);
		Assert.Contains("\"cashOwned\":5,", HostRun.SaveFile(data));
	}

	[Fact]
	public void A_completed_pack_is_credited_once_and_saved()
	{
		string data = HostRun.NewData();
		using (var host = new LiveHost("RBRPremiumShop --data " + data))
		{
			host.Run("scene RBRMainMenu", "scene RBRPremiumShop");
			host.Call("Unibiller", "CompletePurchase", Store + "sackdiamonds");
			host.Call("Unibiller", "CompletePurchase", Store + "fistfulcoins");
			host.Run("look", "tap ButtonInAppOkay1", "tap PremiumSelectionButton1", "look");
			string[] looks = HostRun.Looks(host.Output);
			Assert.Contains("NotifSuccess: [notif_success]", looks[0]);
			Assert.Contains("PremiumConfirmation/YourDiamonds: \"110\"", looks[1]);
			string save = HostRun.SaveFile(data);
			Assert.Contains("\"goldOwned\":50000,", save);
			Assert.Contains("\"cashOwned\":110,", save);
		}
	}

	[Fact]
	public void A_pack_or_a_conversion_can_t_be_had_by_calling_the_shop_s_own_methods()
	{
		string data = HostRun.NewData();
		string output = HostRun.Run("RBRPremiumShop --data " + data, "send PremiumShopController OnBuyDiamond 7", "send PremiumShopController OnConvertDiamond", "tap PremiumSelectionButton1", "look");
		Assert.Contains("no method OnBuyDiamond on PremiumShopController", output);
		Assert.Contains("PremiumConfirmation/YourDiamonds: \"0\"", HostRun.LastLook(output));
		Assert.DoesNotContain("\"cashOwned\":-1", HostRun.SaveFile(data));
	}

	[Fact]
	public void Converting_takes_a_diamond_for_coins_and_with_none_says_not_enough()
	{
		string data = HostRun.Saved("{\"goldOwned\":100,\"cashOwned\":3}");
		HostRun.Run("RBRPremiumShop --data " + data, "tap PremiumSelectionButton8", "tap ButtonPremiumConfirmationYes", "quit");
		string save = HostRun.SaveFile(data);
		Assert.Contains("\"goldOwned\":1100,", save);
		Assert.Contains("\"cashOwned\":2,", save);
		string output = HostRun.Run("RBRPremiumShop --data " + HostRun.NewData(), "tap PremiumSelectionButton8", "tap ButtonPremiumConfirmationYes", "look",
			"tap ButtonInAppOkay3", "look");
		string[] looks = HostRun.Looks(output);
		Assert.Contains("NotifNotEnoughDiamonds: [notif_not_enough_diamonds]", looks[0]);
		Assert.DoesNotContain("PremiumConfirmation/", looks[0]);
		Assert.DoesNotContain("NotifNotEnoughDiamonds", looks[1]);
	}
}
