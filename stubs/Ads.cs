// Stand-in for the ad networks' wrapper (AdsManager): no video is ever ready and an interstitial
// shows nothing. Each request is printed.
using UnityEngine;

public class AdsManager : SingletonMonoBehaviour<AdsManager>
{
	public bool IsVideoReady { get { return false; } }

	public void ShowVideoAd() { Debug.Log("Ads: no video available"); }

	public void ShowInterstitialAd() { Debug.Log("Ads: interstitial requested, nothing shown"); }
}
