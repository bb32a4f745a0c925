// The score screen (RBRScore): the summary with its labels, stars or diamond and art, the next,
// retry and return buttons, the social and star reward notices, the Facebook share prompt, the
// starter pack offer and the rate-us prompt.
using UnityEngine;

public static partial class Scenes
{
	static void Score()
	{
		MainCamera();
		ScoreScreenController score = Obj("ScoreScreenController").AddComponent<ScoreScreenController>();
		score.blackLayer = Sprite("BlackLayer", null, "black_layer");
		score.summaryFrame = Sprite("SummaryFrame");
		// The summary frame, each star and the high-score frame all get a TweenScale that starts
		// disabled.
		Disabled<TweenScale>(score.summaryFrame);
		score.illustration = Sprite("Illustration");
		score.labelScore = Label("LabelScore", score.summaryFrame);
		score.labelTitles = new GameObject[3];
		score.labelValues = new GameObject[3];
		// There are three title and value pairs, named LabelTitle1 to LabelTitle3 and LabelValue1
		// to LabelValue3, stored at indexes 0 to 2 and all under the summary frame.
		for (int i = 0; i < 3; i++)
		{
			score.labelTitles[i] = Label("LabelTitle" + (i + 1), score.summaryFrame);
			score.labelValues[i] = Label("LabelValue" + (i + 1), score.summaryFrame);
		}
		score.labelDistance = Label("LabelDistance", score.summaryFrame);
		score.labelGainedGold = Label("LabelGainedGold", score.summaryFrame);
		score.labelTotalGold = Label("LabelTotalGold", score.summaryFrame);
		// The three stars sit together under Stars, so they hang apart from the Diamond that is
		// also under the frame.
		score.Stars = Obj("Stars", score.summaryFrame);
		score.spriteStars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			score.spriteStars[i] = Sprite("Star" + (i + 1), score.Stars, "star");
			Disabled<TweenScale>(score.spriteStars[i]);
		}
		score.Diamond = Sprite("Diamond", score.summaryFrame, "icon_diamond");
		score.highScoreFrame = Sprite("HighScoreFrame", null, "high_score");
		Disabled<TweenScale>(score.highScoreFrame);

		score.buttonNext = Sprite("ButtonGamePlayNext", null, "button_next");
		score.buttonNext.AddComponent<ButtonGamePlayNext>();
		score.buttonRetry = Sprite("ButtonGamePlayRetry", null, "button_retry");
		score.buttonRetry.AddComponent<ButtonGamePlayRetry>();
		score.buttonReturn = Sprite("ButtonGamePlayReturn", null, "button_return");
		score.buttonReturn.AddComponent<ButtonGamePlayReturn>();

		score.socialNotification = Sprite("SocialNotification", null, "notif_social");
		score.socialText = Label("SocialText", score.socialNotification);
		Sprite("ButtonSocialOkay", score.socialNotification, "button_okay").AddComponent<ButtonSocialOkay>();
		score.starRewardNotification = Sprite("StarRewardNotification", null, "notif_star_reward");
		Sprite("ButtonStarDiamondOkay", score.starRewardNotification, "button_okay").AddComponent<ButtonStarDiamondOkay>();

		// The share button opens the prompt; the prompt posts what is typed in it.
		FacebookPromptUIController prompt = Sprite("FacebookPromptUIController", null, "prompt_facebook").AddComponent<FacebookPromptUIController>();
		// The prompt keeps the tk2dTextMesh of its input label, which is the text that
		// OnButtonShareYes works with.
		prompt.inputText = Label("InputText", prompt.gameObject).GetComponent<tk2dTextMesh>();
		// The blocker is stored as its BoxCollider component, not as the object.
		prompt.blocker = Obj("Blocker").AddComponent<BoxCollider>();
		Wire(Sprite("ButtonShareYes", prompt.gameObject, "button_yes"), prompt.gameObject, "OnButtonShareYes");
		Wire(Sprite("ButtonShareNo", prompt.gameObject, "button_no"), prompt.gameObject, "OnButtonShareNo");
		// The prompt starts inactive, and the Facebook button's UIButtonActivate has it as its
		// target.
		prompt.gameObject.SetActive(false);
		Sprite("UIButtonActivate", null, "button_facebook").AddComponent<UIButtonActivate>().target = prompt.gameObject;

		score.objStarterPack = Sprite("StarterPack", null, "starter_pack");
		// Buy and close both call methods on the score screen controller, not on the pack itself.
		// The pack starts hidden.
		Wire(Sprite("ButtonStarterPackYes", score.objStarterPack, "button_buy"), score.gameObject, "OnButtonStarterPackYes");
		Wire(Sprite("ButtonStarterPackClose", score.objStarterPack, "button_close"), score.gameObject, "OnButtonClose");
		score.objStarterPack.SetActive(false);
		score.rateScreen = Sprite("RateScreen", null, "rate_us");
		score.rateScreen.SetActive(false);
		// The rate screen and its blocker are separate top-level objects, and both start inactive.
		score.rateScreenBlocker = Obj("RateScreenBlocker");
		score.rateScreenBlocker.SetActive(false);
	}
}
