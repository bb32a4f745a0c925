/*
 * Sends each game event to two analytics services at once. Each public Analytics method logs its
 * own name, builds a one-entry dictionary for a Unity Analytics custom event (or a transaction),
 * then sends a matching GameAnalytics design or business event built from the same strings. A
 * lazily found-or-created singleton exposes the component. Awake sets a DCAgent report mode and
 * starts the Unity Analytics SDK, then OnEnable reports the loaded level through TrackScene, which
 * maps known scene names to readable labels for AnalyticsTrackScene. Most events carry their data
 * in the dictionary key with a null value, so the key text is the payload.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Cloud.Analytics;

public class AnalyticsManagerRedHead : MonoBehaviour
{
    /// <summary>
    /// Cached singleton; stays null until the Instance getter first fills it.
    /// </summary>
    private static AnalyticsManagerRedHead _instance;
    public string currentScene = "";

    public static AnalyticsManagerRedHead Instance
    {
        get
        {
            // Unity's overloaded bool test treats a destroyed component as missing, so a destroyed
            // instance is looked up again instead of being returned.
            if (!_instance)
            {
                // A component already present in a loaded scene is reused before a new one is
                // made.
                _instance = FindObjectOfType<AnalyticsManagerRedHead>();
                if (!_instance)
                {
                    // AddComponent on this new active object runs Awake and OnEnable at once, so
                    // the SDK starts and the current scene is reported during this first getter
                    // call.
                    GameObject container = new GameObject("AnalyticsManagerRedHead");
                    _instance = container.AddComponent<AnalyticsManagerRedHead>();
                }
            }
            return _instance;
        }
    }

    // Runs before OnEnable, so the SDK is started before the first scene is tracked.
    void Awake()
    {
        DCAgent.setReportMode(DCReportMode.DC_AFTER_LOGIN);
		UnityAnalytics.StartSDK ("YOUR_UNITY_ANALYTICS_APP_ID");
    }

	/// <summary>
	/// Runs on every enable, not only once, so disabling and re-enabling the object reports the
	/// same scene again.
	/// </summary>
	void OnEnable()
	{
        DebugAnalytics("Track Scene");
        // The level name, e.g. "RBRShop", is turned into the label "Scene: Shop" by TrackScene.
        string scene = Application.loadedLevelName;       
        TrackScene(scene);
	}

	void OnDisable()
	{        

	}
	#region analytics 

    /// <summary>
    /// The Unity event name is fixed and the chapter goes in the key: chapterNum "2" sends key
    /// "Chapter 2" with a null value, and GameAnalytics gets "[Chapter Finished - Rev 1]:Chapter 2
    /// finished".
    /// </summary>
    public void AnalyticsChapterFinished(string chapterNum, string param1)
    {
        DebugAnalytics ("AnalyticsFinishAllLevelsChapter");

        //UNITY ANALYTICS
        string eventName = "[Chapter Finished REV1]";
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add ("Chapter " + chapterNum, null);

        UnityAnalytics.CustomEvent(eventName, dictionary);

        //GAME ANALYTICS
        GA.API.Design.NewEvent("[Chapter Finished - Rev 1]:Chapter " + chapterNum + " finished");
    }

    /// <summary>
    /// Here the chapter is part of the Unity event name: chapterNum "2", level "5" sends event
    /// "[Level Finished REV1] Chapter 2" with key "Level 5", and GameAnalytics gets "[Level
    /// Finished]:Chapter 2 Level 5".
    /// </summary>
    public void AnalyticsLevelFinished(string chapterNum, string level)
    {
        DebugAnalytics("AnalyticsLevelFinished");
        
        //UNITY ANALYTICS
        string eventName = "[Level Finished REV1] ";
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add("Level " + level, null);
        UnityAnalytics.CustomEvent(eventName + "Chapter " + chapterNum, dictionary);

        //GAME ANALYTICS
        GA.API.Design.NewEvent("[Level Finished]:Chapter " + chapterNum +
                         " Level " + level);
    }

    /// <summary>
    /// This is the only event with a real value in the dictionary: chapter 3 with 12 stars sends
    /// key "Chapter 3" mapped to 12, and GameAnalytics gets "[Stars per Chapter]:Stars Chapter
    /// 3:totalStars" with value 12.
    /// </summary>
    public void AnalyticsStarsPerChapter(int chapter, int totalStars)
    {
        DebugAnalytics("AnalyticsStarsPerChapter");

        //UNITY ANALYTICS
        string eventName = "[Total Stars per Chapter REV1]";
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add("Chapter " + chapter.ToString(), totalStars);
        UnityAnalytics.CustomEvent(eventName, dictionary);

        //GAME ANALYTICS
        GA.API.Design.NewEvent("[Stars per Chapter]:Stars Chapter " + 
                               chapter.ToString() + ":totalStars", totalStars);
    }

    /// <summary>
    /// param1 becomes the dictionary key, so a null param1 makes Dictionary.Add throw
    /// ArgumentNullException before either service is called. For example, eventName "Revive" and
    /// param1 "Used" send "[GAME REV1] Revive" with key "Used".
    /// </summary>
    public void AnalyticsGameFeature(string eventName, string param1)
    {
        DebugAnalytics("AnalyticsGameFeature");

        //UNITY ANALYTICS
		string eventKey = "[GAME REV1] " + eventName;
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add(param1, null);
		UnityAnalytics.CustomEvent(eventKey, dictionary);

        //GAME ANALYTICS
        GA.API.Design.NewEvent("[Game]:" + eventName +
                                " " + param1);
    }

    /// <summary>
    /// The four shop methods share one shape. eventName completes the Unity event name. The two
    /// params, joined by a space, form the key. The GameAnalytics id joins the category tag,
    /// eventName and both params with spaces.
    /// </summary>
    public void AnalyticsShopWeapon(string eventName, string param1, string param2)
    {
        DebugAnalytics("AnalyticsShopWeapon");

        //UNITY ANALYTICS
        string eventKey = "[ShopWeapon] " + eventName;
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add(param1 + " " + param2, null);
        UnityAnalytics.CustomEvent(eventKey, dictionary);

        //GAME ANALYTICS
        GA.API.Design.NewEvent("[ShopWeapon]:" + eventName + " " + param1 + " " + param2);
    }

    public void AnalyticsShopPerks(string eventName, string param1, string param2)
    {
        DebugAnalytics("AnalyticsShopPerks");

        //UNITY ANALYTICS
        string eventKey = "[ShopPerks] " + eventName;
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add(param1 + " " + param2, null);
        UnityAnalytics.CustomEvent(eventKey, dictionary);

        //GAME ANALYTICS
        GA.API.Design.NewEvent("[ShopPerks]:" + eventName + " " + param1 + " " + param2);
    }

    public void AnalyticsShopPowerUp(string eventName, string param1, string param2)
    {
        DebugAnalytics("AnalyticsShopPowerUp");

        //UNITY ANALYTICS
        string eventKey = "[ShopPowerUp] " + eventName;
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add(param1 + " " + param2, null);
        UnityAnalytics.CustomEvent(eventKey, dictionary);

        //GAME ANALYTICS
        GA.API.Design.NewEvent("[ShopPowerUp]:" + eventName + " " + param1 + " " + param2);
    }

    public void AnalyticsShopCat(string eventName, string param1, string param2)
    {
        DebugAnalytics("AnalyticsShopCat");

        //UNITY ANALYTICS
        string eventKey = "[ShopCat] " + eventName;
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add(param1 + " " + param2, null);
        UnityAnalytics.CustomEvent(eventKey, dictionary);

        //GAME ANALYTICS
        GA.API.Design.NewEvent("[ShopCat]:" + eventName + " " + param1 + " " + param2);
    }    

    /// <summary>
    /// The share type appears in both the key and the GameAnalytics id, and the GameAnalytics event
    /// carries a fixed value of 1.
    /// </summary>
    public void AnalyticsShareSocialMedia(string type)
    {
        DebugAnalytics("AnalyticsShareSocialMedia");

        //UNITY ANALYTICS
        string eventName = "[Share]";
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add("Share Result Screen: " + type, null);
        UnityAnalytics.CustomEvent(eventName, dictionary);

        //GAME ANALYTICS
        GA.API.Design.NewEvent("[Share]:Share Result Screen " + type, 1);
    }

    /// <summary>
    /// sceneName arrives as a label such as "Scene: Main Menu" from TrackScene and is sent as the
    /// key of a single fixed event name.
    /// </summary>
    public void AnalyticsTrackScene(string sceneName)
    {
        DebugAnalytics("AnalyticsTrackScene");

        string eventName = "[TrackScene] ";
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add(sceneName, null);
        UnityAnalytics.CustomEvent(eventName, dictionary);
        GA.API.Design.NewEvent("TrackScene]:" + sceneName);
    }

    /// <summary>
    /// Both services get the same purchaseId in USD. With price 4.99 the decimal cast keeps 4.99
    /// for Unity, while the int cast drops the fraction, so GameAnalytics receives 4.
    /// </summary>
    public void AnalyticsIAPPurchase(string purchaseId, double price)
    {
        DebugAnalytics("AnalyticsIAPPurchase");
        //UNITY ANALYTICS
        decimal fPrice = (decimal)price;
        UnityAnalytics.Transaction(purchaseId, fPrice, "USD", null, null);

        //GAME ANALYTICS
        int iPrice = (int)price;
        GA.API.Business.NewEvent(purchaseId, "USD", iPrice);
    }
	#endregion
    #region unity analytics track new update game play
    /// <summary>
    /// Only the listed names send an event. Any other scene name, including an empty one, falls
    /// through the switch and nothing is reported. Each label is the name without its prefix,
    /// spaced out and preceded by "Scene: ".
    /// </summary>
    public void TrackScene(String SceneName)
    {
        switch (SceneName)
        {
            case "RBRCredits":
                AnalyticsTrackScene("Scene: Credits");
                break;
            case "RBRDailyBonus":
                AnalyticsTrackScene("Scene: Daily Bonus");
                break;
            case "RBRSocialPlatform":
                AnalyticsTrackScene("Scene: Social Platform");
                break;
            case "RBRHighway":
                AnalyticsTrackScene("Scene: Highway");
                break;
            case "RBROpening":
                AnalyticsTrackScene("Scene: Opening");
                break;
            case "RBRPromo":
                AnalyticsTrackScene("Scene: Promo");
                break;
            case "RBRAppleGameCenter":
                AnalyticsTrackScene("Scene: Apple Game Center");
                break;
            case "RBRSplashScreen":
                AnalyticsTrackScene("Scene: Splash Screen");
                break;
            case "RBRMainMenu":
                AnalyticsTrackScene("Scene: Main Menu");
                break;
            case "RBRChapterSelect":
                AnalyticsTrackScene("Scene: Chapter Select");
                break;
            case "RBRShop":
                AnalyticsTrackScene("Scene: Shop");
                break;
            case "RBRPremiumShop":
                AnalyticsTrackScene("Scene: Premium Shop");
                break;
            case "RBROptions":
                AnalyticsTrackScene("Scene: Options");
                break;
            case "RBRDiary":
                AnalyticsTrackScene("Scene: Diary");
                break;
            case "RBRCutscene":
                AnalyticsTrackScene("Scene: Cutscene");
                break;
            case "RBRLoadout":
                AnalyticsTrackScene("Scene: Loadout");
                break;
            case "RBRGameplay":
                AnalyticsTrackScene("Scene: Gameplay");
                break;
            case "RBRLoading":
                AnalyticsTrackScene("Scene: Loading");
                break;
            case "RBRScore":
                AnalyticsTrackScene("Scene: Score");
                break;
            case "RBREndlessSelect":
                AnalyticsTrackScene("Scene: Endless Select");
                break;
            
        }
    }
    #endregion

    /// <summary>
    /// Each public analytics method calls this first, with a fixed prefix so its lines can be
    /// picked out in the Unity console.
    /// </summary>
    private void DebugAnalytics(string eventName)
    {
        Debug.Log("[AnalyticsManager] " + eventName);
    }
}
