/*
 * Holds shared string constants: a version label, plus the store, review and social-page links the
 * game can open. Several pages come in both a web form and a mobile-app scheme form.
 */
using UnityEngine;

/// <summary>
/// This class is not a MonoBehaviour and holds only constants, so callers read them through the
/// class name with no instance or scene object.
/// </summary>
public class RedHeadCommon
{
	public const string game_version = "version 1.0.10";
    public const string google_play_link = "https://play.google.com/store/apps/details?id=com.dorvilor.android.redheadredemption";
    /// <summary>
    /// This link uses the market: scheme, which on Android opens the store app directly instead of
    /// a web page.
    /// </summary>
    public const string google_play_mobile_link = "market://details?id=com.dorvilor.android.redheadredemption";
    public const string google_play_link_shorten = "http://j.mp/redheadr";
    public const string itunes_link = "https://itunes.apple.com/us/app/red-head-redemption/idYOUR_APP_ID?ls=1&mt=8";
    public const string itunes_link_review = "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?pageNumber=0&sortOrdering=1&type=Purple+Software&mt=8&id=YOUR_APP_ID";
    public const string facebook_melmenia_game_link = "https://www.facebook.com/9gaggame";
    public const string facebook_melmenia_game_link_mobile = "fb://page/YOUR_PAGE_ID";
    public const string twitter_melmenia_game_link = "https://twitter.com/9gaggame";
    public const string instagram_melmenia_game_link = "http://instagram.com/9gaggame/";
    public const string facebook_fentaza_game_link = "https://www.facebook.com/Fentazagames";
    public const string facebook_fentaza_game_link_mobile = "fb://page/YOUR_OTHER_PAGE_ID";
    public const string twitter_fentaza_game_link = "https://twitter.com/FentazaGames";
    public const string instagram_fentaza_game_link = "http://instagram.com/fentazagames";
}
