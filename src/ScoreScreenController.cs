/*
 * Builds the end-of-stage results screen in Start. It reads the stage and mode from the game data
 * object and takes one of two paths. A survived run awards stars or diamonds, raises progression
 * and unlocks, and shows the victory art. A failed run counts the failure, shows the failed art,
 * and in endless mode shows the distance and submits it to the leaderboard. Next it fills the
 * score labels and starts the summary tween. The summary coroutine chains the star tweens one
 * after another, and the last star checks the chapter-wide bonus. Start ends with the starter pack
 * offer, the rate prompt and the ad counter, whose counters live on GameData.Instance. Messages
 * show and hide the social and star-reward notices, and a successful share grants a one-time bonus
 * per network.
 */
using UnityEngine;
using System.Collections;

public class ScoreScreenController : MonoBehaviour {
    public GameObject gameData;
    public GameObject labelScore;
    public GameObject[] labelValues;
    public GameObject[] labelTitles;
    public GameObject labelDistance;
    
    public GameObject labelGainedGold;
    public GameObject labelTotalGold;
    public GameObject illustration;
    public tk2dSpriteCollectionData spriteCollectionIllustration;
    public GameObject socialNotification;
    public GameObject socialText;
    public GameObject starRewardNotification;
    public int[] starRewardDiamondAmt;
    public GameObject buttonNext;
    public GameObject buttonReturn;
    public GameObject buttonRetry;
    public GameObject[] spriteStars;
    public GameObject blackLayer;

    public int chapter;
    public int level;
    public int stage;
    public int starReward;
    public bool[] starsAreAnimated;
    public int starCounter;
    public int diamondReward;

    public GameObject summaryFrame;
    public tk2dSpriteCollectionData spriteCollectionSummary;
    public bool summaryIsAnimated;

    public bool isHighScore;
    public GameObject highScoreFrame;
    public tk2dSpriteCollectionData spriteCollectionHighScore;
    public bool highScoreIsAnimated; 

    public bool[] socialBonusUsed;

    public GameObject Stars;
    public GameObject Diamond;

    public GameObject rateScreen;
    public GameObject rateScreenBlocker;

    public GameObject objStarterPack;

    /// <summary>
    /// Every GameData read in this class goes through this tagged object.
    /// </summary>
    void Awake(){
        gameData = GameObject.FindGameObjectWithTag("Game Data");
    }

    void Start () {
        // The survive path on the first stage (chapter 1, level 1, stage 1) leaves this layer on;
        // the failed path and every other survived stage turn it off below.
        blackLayer.SetActive(true);

        chapter = gameData.GetComponent<GameData>().chapter;
        level   = gameData.GetComponent<GameData>().level;
        stage   = gameData.GetComponent<GameData>().stage;

         
        // Endless shows neither reward icon, nightmare shows the diamond, and story shows the
        // stars.
        if(gameData.GetComponent<GameData>().isEndless)
        {
            Stars.SetActive(false);
            Diamond.SetActive(false);
        }
        else if(gameData.GetComponent<GameData>().isNightmareMode)
        {
            Stars.SetActive(false);
            Diamond.SetActive(true);
        }
        else
        {
            Stars.SetActive(true);
            Diamond.SetActive(false);
        }

        summaryIsAnimated= false;

        labelDistance.SetActive(false);

        socialNotification.SetActive(false);
        starRewardNotification.SetActive(false);

        // Entry 0 and entry 1 match the two share types handled in OnShowSocialNotification. They
        // are copied from game data so each bonus stays used across screens.
        socialBonusUsed     = new bool[2];
        starRewardDiamondAmt= new int[4];

        // Indexed by chapter-1 in CheckChapterStars: one full-chapter bonus amount for each of
        // the four chapters.
        starRewardDiamondAmt[0] = 5;
        starRewardDiamondAmt[1] = 10;    
        starRewardDiamondAmt[2] = 15;     
        starRewardDiamondAmt[3] = 20;

        for (int i=0; i < socialBonusUsed.Length; i++)
        {
            socialBonusUsed[i] = gameData.GetComponent<GameData>().socialBonusUsed[i];
        }

        if(gameData.GetComponent<GameData>().levelSurvive){
            Debug.Log("chapter = " + chapter + " lv = " + level + " stage = " + stage);
            // The same per-chapter stage index used elsewhere: level 3, stage 2 gives 10 + 2 = 12.
            int levelNum = ((level - 1) * 5) + stage;
            Debug.Log("levelNum = " + levelNum);

            AnalyticsManagerRedHead.Instance.AnalyticsLevelFinished(chapter.ToString(), levelNum.ToString());


           

            if ((chapter == 1) && (level == 1) && (stage == 1))
            {
                
            }
            else
            { 
                blackLayer.SetActive(false);
                AudioController.Play("Sound_Score_Victory");
            }

            summaryFrame.GetComponent<tk2dSprite>().spriteId = summaryFrame.GetComponent<tk2dSprite>().GetSpriteIdByName("summary_frame_escaped");

            // CheckStars must run before AnimateSummary reads starReward. UpdateProgression runs
            // again below; on that second call progression has already been raised, so
            // CheckNewItems is not reached, but the upgrades check and save repeat.
            CheckStars();
            UpdateProgression();

            buttonNext.SetActive(true);

            illustration.transform.localPosition    = new Vector3(-45f, -150f, 5f);
            illustration.GetComponent<tk2dSprite>().spriteId = illustration.GetComponent<tk2dSprite>().GetSpriteIdByName("sisbaby_score");    

            // At level 3, stage 5 of chapters 3 and 4 both the return and retry buttons are
            // hidden, leaving the next button.
            if((gameData.GetComponent<GameData>().level == 3) && (gameData.GetComponent<GameData>().stage == 5)){
                if((gameData.GetComponent<GameData>().chapter == 3) || (gameData.GetComponent<GameData>().chapter == 4)){
                    buttonReturn.SetActive(false);
                    if(gameData.GetComponent<GameData>().levelSurvive){
                        buttonRetry.SetActive(false);
                    }
                }
            }
        }
        else{
            // The counter rises on every run that takes this path. Once it reaches 200, the
            // achievement call is made again on each later failure.
            gameData.GetComponent<GameData>().failCounter++;
            Debug.Log("gameData.GetComponent<GameData>().failCounter = " + gameData.GetComponent<GameData>().failCounter);

            if (gameData.GetComponent<GameData>().failCounter >= 200)
            {
                Debug.Log("Achievement - failed 200 times in story mode");
                SocialPlatformController.Instance.TriggerAchievement("ACHIEVEMENT_ID_FAIL_200");
            }

            blackLayer.SetActive(false);
            // Endless results are saved here, because this path never calls UpdateProgression,
            // which saves on the survive path.
            if(gameData.GetComponent<GameData>().isEndless){
                summaryFrame.GetComponent<tk2dSprite>().spriteId = summaryFrame.GetComponent<tk2dSprite>().GetSpriteIdByName("summary_frame");
                SaveGameData();
            }
            else{
                summaryFrame.GetComponent<tk2dSprite>().spriteId = summaryFrame.GetComponent<tk2dSprite>().GetSpriteIdByName("summary_frame_failed");
            }

            AudioController.Play("Sound_Score_Defeat");
            buttonNext.SetActive(false);
            illustration.transform.localPosition    = new Vector3(-85f, -120f, 5f);
            illustration.GetComponent<tk2dSprite>().spriteId = illustration.GetComponent<tk2dSprite>().GetSpriteIdByName("sisbaby_cry");
            if(gameData.GetComponent<GameData>().isEndless){
                ShowDistance();
            }
        }

        // Stars start at zero scale so AnimateStar can tween them in. starsAreAnimated has three
        // entries, so spriteStars must not hold more than three.
        starCounter         = 0;
        starsAreAnimated    = new bool[3];
        for(int i = 0; i < spriteStars.Length; i++){
            spriteStars[i].transform.localScale = new Vector3(0f, 0f, 1f);
            starsAreAnimated[i] = false;
        }
        if(gameData.GetComponent<GameData>().levelSurvive){
        	UpdateProgression();
        }
        ShowScores();

        highScoreFrame.SetActive(false);

        //force move into stage 2 after tutorial
        if(chapter == 1 && level == 1 && stage == 1)
        {
            Messenger.Broadcast("ForceNextStage");
        }

        StartCoroutine(AnimateSummary(1f));
        // OneTimeOffer has to run before RateUsFeature, which checks whether the starter pack
        // panel is active.
        OneTimeOffer();
        RateUsFeature();


        CountAdsTrigger();
    }

    //fire new one time offer
    void OneTimeOffer()
    {
        // The offer appears only after chapter 1, level 3, stage 2, and only while the pack is
        // unbought. MoveFrom slides the panel from (0, 300) to where it was placed, over 2 s.
        if (GameData.Instance.chapter == 1 && GameData.Instance.level == 3 &&  GameData.Instance.stage == 2 && GameData.Instance.isBoughStarterPack == false)
        {
            Debug.Log("Show StarterPack");
            objStarterPack.SetActive(true);
            rateScreenBlocker.SetActive(true);

            iTween.MoveFrom(objStarterPack, new Vector3(0, 300), 2.0f);
        }
        else
        {
            
        }

        // Progress is saved whether or not the offer was shown.
        GameData.Instance.SaveProgress();
    }

    void OnButtonStarterPackYes()
    {
        Debug.Log("OnButtonStarterPackYes");
        // Purchases item 7. The panel closes at once, without waiting for the purchase result.
        SingletonMonoBehaviour<UnibillController>.Instance.PurchaseItem(7);  
        objStarterPack.SetActive(false);
        rateScreenBlocker.SetActive(false);
    }

    void OnButtonClose()
    {
        Debug.Log("OnButtonStarterPackNo");
        objStarterPack.SetActive(false);
        rateScreenBlocker.SetActive(false);
    }

    void RateUsFeature()
    {
        // The prompt is skipped while the starter pack panel is up, and the counter then does not
        // move. Starting from 0, nine eligible screens raise it to 9, and the tenth shows the
        // prompt and resets it to 0.
        if (GameData.Instance.isAlreadyRateUs == false && objStarterPack.activeSelf == false)
        {
            if (GameData.Instance.finishedLevelCounter >= 9)
            {
                Debug.Log("Show Rate Us");
                rateScreen.SetActive(true);
                rateScreenBlocker.SetActive(true);

                iTween.MoveFrom(rateScreen, new Vector3(0 ,300), 2.0f);
                GameData.Instance.finishedLevelCounter = 0;
            }
            else
            {
                GameData.Instance.finishedLevelCounter++;
            }

            GameData.Instance.SaveProgress();
        }
        else{
            
        }
    }

    /// <summary>
    /// Each index pays out at most once per save, because the used flag is written into game data
    /// as well as locally.
    /// </summary>
    void SocialBonus(int num){
        if(socialBonusUsed[num] == false){
            socialBonusUsed[num]                    = true;
            gameData.GetComponent<GameData>().socialBonusUsed[num]  = true;

            // Score rises by 10%, floored. Gained, the coins and their total then add 10% of the
            // new score, and the coins are saved. For example, 1000 becomes 1100, and gained goes
            // up by 110.
            gameData.GetComponent<GameData>().playerScore = Mathf.FloorToInt(gameData.GetComponent<GameData>().playerScore*1.1f);
            gameData.GetComponent<GameData>().playerGainedScore += Mathf.FloorToInt(gameData.GetComponent<GameData>().playerScore*0.1f);
            gameData.GetComponent<GameData>().gold += Mathf.FloorToInt(gameData.GetComponent<GameData>().playerScore*0.1f);
            gameData.GetComponent<GameData>().playerTotalScore += Mathf.FloorToInt(gameData.GetComponent<GameData>().playerScore*0.1f);
            // Both saves persist the new gold and score, and ShowScores redraws the labels with
            // them.
            SaveGameData();
            ShowScores();
        }
    }

    /// <summary>
    /// Type 0 uses the Facebook strings and type 1 the Twitter strings. Any other type only shows
    /// the notice with its previous text. Literal "\n" sequences in the localized text are turned
    /// into real line breaks.
    /// </summary>
    void OnShowSocialNotification(int type, bool success ){
        Debug.Log("ScoreScreenController = OnShowSocialNotification");
        socialNotification.SetActive(true);
        if(type == 0){
            if(success){
                socialText.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("scoreFacebookSuccess").Replace("\\n", "\n");
                SocialBonus(0);
            }
            else{
                socialText.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("scoreFacebookFail").Replace("\\n", "\n");
            }
        }
        else if (type == 1){
            if(success){
                socialText.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("scoreTwitterSuccess").Replace("\\n", "\n");
                SocialBonus(1);
            }
            else{
                socialText.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("scoreTwitterFail").Replace("\\n", "\n");
            }
        }
        socialText.GetComponent<tk2dTextMesh>().Commit();
    }

    void OnHideSocialNotification(){
        socialNotification.SetActive(false);
    }

    IEnumerator AnimateSummary (float duration){
        summaryFrame.GetComponent<TweenScale>().from    = new Vector3(1000f, 1000f, 1f);
        summaryFrame.GetComponent<TweenScale>().to      = new Vector3(200f, 200f, 1f);
        UITweener.Begin<TweenScale>(summaryFrame, duration);
        // Only one frame passes before the sound and the star chain start, so stars begin while
        // the frame is still tweening; the high-score frame waits its full duration.
        yield return new WaitForEndOfFrame();
        AudioController.Play("Sound_Weapon_4_shot1");
        summaryIsAnimated   = true;
        // With no stars the chain never starts, so CheckChapterStars is not called for that
        // result.
        if(starReward > 0){
            StartCoroutine(AnimateStar(starCounter, 0.25f, 0.15f));
        }

        if(gameData.GetComponent<GameData>().isEndless){
			StartCoroutine(CheckHighScore(duration));
        }
    }

    IEnumerator CheckHighScore (float duration){
        // The flag is cleared after the frame is shown, so each new endless high score shows the
        // frame only once.
        if(gameData.GetComponent<GameData>().endlessHighScore){
            highScoreFrame.SetActive(true);
            highScoreFrame.GetComponent<TweenScale>().from    = new Vector3(1000f, 1000f, 1f);
            highScoreFrame.GetComponent<TweenScale>().to      = new Vector3(200f, 200f, 1f);
            UITweener.Begin<TweenScale>(highScoreFrame, duration);
            yield return new WaitForSeconds(duration);
            AudioController.Play("Sound_Weapon_4_shot1");
            highScoreIsAnimated     = true;
            gameData.GetComponent<GameData>().endlessHighScore   = false;
        }
    }

    /// <summary>
    /// Each star waits the delay, tweens in, then starts the next star until starCounter reaches
    /// starReward - 1. Three stars take about 0.4 s each before CheckChapterStars runs.
    /// </summary>
    IEnumerator AnimateStar (int num, float delay, float duration){
        yield return new WaitForSeconds(delay);
        spriteStars[num].GetComponent<TweenScale>().from    = new Vector3(1000f, 1000f, 1f);
        spriteStars[num].GetComponent<TweenScale>().to      = new Vector3(160f, 160f, 1f);
        UITweener.Begin<TweenScale>(spriteStars[num], duration);
        yield return new WaitForSeconds(duration);
        AudioController.Play("Sound_Weapon_2_shot1");
        starsAreAnimated[num] = true;
        if(starCounter < starReward - 1){
            starCounter++;
            StartCoroutine(AnimateStar(starCounter, 0.25f, 0.15f));
        }
        else{
            CheckChapterStars();
        }
    }

    void CheckStars(){
        if(gameData.GetComponent<GameData>().levelSurvive){
            // A story clear earns one star for surviving. A nightmare clear instead earns one
            // diamond and adds to the nightmare counter, which is saved at once.
            if(!gameData.GetComponent<GameData>().isNightmareMode){
                starReward++;
            }
            else{
                diamondReward++;
                gameData.GetComponent<GameData>().nightmareStageCompleteCounter++;
                gameData.GetComponent<GameData>().SaveProgress();
            }
        }

        Debug.Log("nightmareStageCompleteCounter = " + gameData.GetComponent<GameData>().nightmareStageCompleteCounter);

        // Every threshold already passed fires its achievement again on each call, not only when
        // it is first crossed.
        if(gameData.GetComponent<GameData>().nightmareStageCompleteCounter >= 1)
        {
            Debug.Log("Achievement - Keep the lights on, Please mommy!");
            SocialPlatformController.Instance.TriggerAchievement ("ACHIEVEMENT_ID_NIGHTMARE_1");
        }

        if(gameData.GetComponent<GameData>().nightmareStageCompleteCounter >= 15)
        {
            Debug.Log("Achievement - There is a monster under my bed!");
            SocialPlatformController.Instance.TriggerAchievement ("ACHIEVEMENT_ID_NIGHTMARE_15");
        }

        if(gameData.GetComponent<GameData>().nightmareStageCompleteCounter >= 30)
        {
            Debug.Log("Achievement - The Boogeyman is real!");
            SocialPlatformController.Instance.TriggerAchievement ("ACHIEVEMENT_ID_NIGHTMARE_30");
        }

        if(gameData.GetComponent<GameData>().nightmareStageCompleteCounter >= 45)
        {
            Debug.Log("Achievement - I’m afraid of no ghost!");
            SocialPlatformController.Instance.TriggerAchievement ("ACHIEVEMENT_ID_NIGHTMARE_45");
        }

        if(gameData.GetComponent<GameData>().nightmareStageCompleteCounter >= 59)
        {
            Debug.Log("Achievement - I’m your worst nightmare!");
            SocialPlatformController.Instance.TriggerAchievement ("ACHIEVEMENT_ID_NIGHTMARE_59");
        }

        //first stage always get star
        if((chapter == 1) && (level == 1) && (stage == 1)){
            // The first stage gets its second star automatically, in place of the collectibles
            // test.
            starReward++;
        }

        else if(!gameData.GetComponent<GameData>().isNightmareMode && gameData.GetComponent<GameData>().collectiblesGained >= 5){
            starReward++;
        }

        if(gameData.GetComponent<GameData>().perfectRun && !gameData.GetComponent<GameData>().isNightmareMode){
            // A story stage can reach three stars: one for surviving, one for five or more
            // collectibles, and one for a perfect run.
            starReward++;
        }

        // The index counts stages from 1 across chapters: chapter 2, level 1, stage 1 is 15 + 0 +
        // 1 = 16. Only a better result replaces the stored one.
        if(gameData.GetComponent<GameData>().starSystem[(chapter-1)*15 + (level-1)*5 + stage] < starReward){
            gameData.GetComponent<GameData>().starSystem[(chapter-1)*15 + (level-1)*5 + stage] = starReward;
        }

        // The first nightmare clear of a stage raises its stored value from 0 to 1 and grants 1
        // cash. Later clears find 1 stored and grant nothing.
        if(gameData.GetComponent<GameData>().DiamondSystem[(chapter-1)*15 + (level-1)*5 + stage] < diamondReward){
            gameData.GetComponent<GameData>().DiamondSystem[(chapter-1)*15 + (level-1)*5 + stage] = diamondReward;

            gameData.GetComponent<GameData>().cash += 1;
            gameData.GetComponent<GameData>().SaveInventory();
        }


        if (starReward == 3)
        {
            Debug.Log("Achievement - collect 3 stars in a stages");
            SocialPlatformController.Instance.TriggerAchievement ("ACHIEVEMENT_ID_THREE_STARS");
        }
    }

    /// <summary>
    /// Sums the chapter's fifteen stage entries, (chapter-1)*15 + 1 through + 15. A total of 45
    /// means three stars on every stage, and the bonus is paid once per chapter: chapter 3 adds 15
    /// cash.
    /// </summary>
    void CheckChapterStars(){
        int chapterStars = 0;
        for(int i=0; i<15; i++){
            chapterStars += gameData.GetComponent<GameData>().starSystem[(chapter-1)*15 + i + 1];
        }

        if(chapterStars == 45 && !gameData.GetComponent<GameData>().chapterCashGiven[chapter-1]){
            AudioController.Play("Sound_Score_Victory");
            gameData.GetComponent<GameData>().chapterCashGiven[chapter-1] = true;
            gameData.GetComponent<GameData>().cash += starRewardDiamondAmt[chapter-1];
            SaveGameData();
            starRewardNotification.SetActive(true);
        }
    }

    void OnHideStarDiamondNotification(){
        starRewardNotification.SetActive(false);
    }

    void ShowDistance(){
        labelDistance.SetActive(true);
        labelDistance.GetComponent<tk2dTextMesh>().text = Localization.instance.Get("scoreAchieved") + " " + gameData.GetComponent<GameData>().distance.ToString("f1") + "m";
        labelDistance.GetComponent<tk2dTextMesh>().Commit();

        // The label shows one decimal, but the leaderboard gets the value truncated: 152.7 is
        // submitted as 152.
        int numDistance = (int)GameData.Instance.distance;

        SocialPlatformController.Instance.SubmitScoreLeaderboard(numDistance);

  
    }

    /// <summary>
    /// Stores the stage's overall number: chapter 2, level 3, stage 5 gives 15 + 10 + 5 = 30.
    /// Progression only grows, and new items are checked only when it does.
    /// </summary>
    void UpdateProgression () {
        gameData.GetComponent<GameData>().currentProgression = ((gameData.GetComponent<GameData>().chapter-1)*15) + ((gameData.GetComponent<GameData>().level-1)*5) + gameData.GetComponent<GameData>().stage;

        if(gameData.GetComponent<GameData>().currentProgression > gameData.GetComponent<GameData>().progression){
            gameData.GetComponent<GameData>().progression	= gameData.GetComponent<GameData>().currentProgression;
            CheckNewItems();
        }

        CheckUpgrades();
        SaveGameData();
    }

    void SaveGameData () {
        gameData.GetComponent<GameData>().SaveInventory();
        gameData.GetComponent<GameData>().SaveProgress();
    }

    /// <summary>
    /// Marks item i as new when any of its five unlock values equals the progression just reached;
    /// UnlockData must sit on the game data object.
    /// </summary>
    void CheckNewItems () {
        for (int i = 0; i<20; i++){
            for(int j=0; j<5; j++){
                if(gameData.GetComponent<GameData>().progression == gameData.GetComponent<UnlockData>().progressionUnlocks[i,j]){
                    gameData.GetComponent<GameData>().newItems[i]	= true;
                }
            }
        }
    }

    /// <summary>
    /// Each listed upgrade is raised to level 1 once progression reaches its threshold. Levels
    /// already at 1 or above are left unchanged.
    /// </summary>
    void CheckUpgrades () {
        if(gameData.GetComponent<GameData>().progression >= 2 && gameData.GetComponent<GameData>().upgradeLevels[2] < 1){
            gameData.GetComponent<GameData>().upgradeLevels[2] = 1;
        }
        if(gameData.GetComponent<GameData>().progression >= 10 && gameData.GetComponent<GameData>().upgradeLevels[12] < 1){
            gameData.GetComponent<GameData>().upgradeLevels[12] = 1;
        }
        if(gameData.GetComponent<GameData>().progression >= 10 && gameData.GetComponent<GameData>().upgradeLevels[13] < 1){
            gameData.GetComponent<GameData>().upgradeLevels[13] = 1;
        }
        if(gameData.GetComponent<GameData>().progression >= 1 && gameData.GetComponent<GameData>().upgradeLevels[3] < 1){
            gameData.GetComponent<GameData>().upgradeLevels[3] = 1;
        }
        if(gameData.GetComponent<GameData>().progression >= 2 && gameData.GetComponent<GameData>().upgradeLevels[4] < 1){
            gameData.GetComponent<GameData>().upgradeLevels[4] = 1;
        }
        if(gameData.GetComponent<GameData>().progression >= 10 && gameData.GetComponent<GameData>().upgradeLevels[5] < 1){
            gameData.GetComponent<GameData>().upgradeLevels[5] = 1;
        }
        if(gameData.GetComponent<GameData>().progression >= 20 && gameData.GetComponent<GameData>().upgradeLevels[6] < 1){
            gameData.GetComponent<GameData>().upgradeLevels[6] = 1;
        }
        if(gameData.GetComponent<GameData>().progression >= 45 && gameData.GetComponent<GameData>().upgradeLevels[9] < 1){
            gameData.GetComponent<GameData>().upgradeLevels[9] = 1;
        }
    }

    /// <summary>
    /// Slot 1 shows the distance bonus in endless and the health bonus otherwise. All three slots
    /// are committed together afterwards.
    /// </summary>
    void ShowScores(){
        labelScore.GetComponent<tk2dTextMesh>().text = gameData.GetComponent<GameData>().playerScore.ToString();
        labelScore.GetComponent<tk2dTextMesh>().Commit();

        labelTitles[0].GetComponent<tk2dTextMesh>().text = Localization.instance.Get("scoreComboBonus");
        labelTitles[2].GetComponent<tk2dTextMesh>().text = Localization.instance.Get("scoreBackpackBonus");

        labelValues[0].GetComponent<tk2dTextMesh>().text = gameData.GetComponent<GameData>().comboBonus.ToString();
        labelValues[2].GetComponent<tk2dTextMesh>().text = gameData.GetComponent<GameData>().powerUpBonus.ToString();

        if(gameData.GetComponent<GameData>().isEndless){
            labelTitles[1].GetComponent<tk2dTextMesh>().text = Localization.instance.Get("scoreDistanceBonus");
            labelValues[1].GetComponent<tk2dTextMesh>().text = gameData.GetComponent<GameData>().distanceBonus.ToString();
        }
        else{
            labelTitles[1].GetComponent<tk2dTextMesh>().text = Localization.instance.Get("scoreHealthBonus");
            labelValues[1].GetComponent<tk2dTextMesh>().text = gameData.GetComponent<GameData>().healthBonus.ToString();
        }

        for(int i = 0; i < 3; i++){
            labelValues[i].GetComponent<tk2dTextMesh>().Commit();
            labelTitles[i].GetComponent<tk2dTextMesh>().Commit();
        }

        labelGainedGold.GetComponent<tk2dTextMesh>().text = gameData.GetComponent<GameData>().playerGainedScore.ToString();
        labelGainedGold.GetComponent<tk2dTextMesh>().Commit();

        labelTotalGold.GetComponent<tk2dTextMesh>().text = gameData.GetComponent<GameData>().playerTotalScore.ToString();
        labelTotalGold.GetComponent<tk2dTextMesh>().Commit();
    }

    /// <summary>
    /// These handlers exist only while the screen is enabled, and OnDisable removes the same
    /// delegates.
    /// </summary>
    void OnEnable() {
        Messenger.AddListener<int, bool>("ShowSocialNotification", OnShowSocialNotification);
        Messenger.AddListener("HideSocialNotification", OnHideSocialNotification);
        Messenger.AddListener("HideStarDiamondNotification", OnHideStarDiamondNotification);
    }

    void OnDisable() {
        Messenger.RemoveListener<int, bool>("ShowSocialNotification", OnShowSocialNotification);
        Messenger.RemoveListener("HideSocialNotification", OnHideSocialNotification);
        Messenger.RemoveListener("HideStarDiamondNotification", OnHideStarDiamondNotification);
    }

    void CountAdsTrigger()
    {
        // Twelve screens raise the counter from 0 to 12, so the thirteenth shows an interstitial
        // and resets the counter.
        if (GameData.Instance.adsTriggerCounter >= 12)
        {
            Debug.Log("Trigger Ads on Result Screen");
            
            SingletonMonoBehaviour<AdsManager>.Instance.ShowInterstitialAd();

            GameData.Instance.adsTriggerCounter = 0;
        }
        else
        {
            Debug.Log("adsTriggerCounter +1");
            GameData.Instance.adsTriggerCounter++;
        }

        GameData.Instance.SaveProgress();

        Debug.Log("adsTriggerCounter = " + GameData.Instance.adsTriggerCounter);

    }
}
