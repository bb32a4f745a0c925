/*
 * Wraps the Google Play Games social platform as a singleton that is found or created on demand:
 * Start activates the platform and signs in unless GameData records an earlier logout.
 * CheckingAchievement maps GameData.progression thresholds to achievements, sends each chapter's
 * analytics event once through persisted flags, then saves progress. TriggerAchievement and
 * SubmitScoreLeaderboard report to the platform only while the local user is authenticated, and
 * otherwise do nothing.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames;

public class SocialPlatformController : MonoBehaviour {

	static SocialPlatformController _instance;

	/// <summary>
	/// Returns the cached instance, else the first one in the scene, else one on a new GameObject;
	/// Unity's bool check treats a destroyed instance as missing, so it is looked up again.
	/// </summary>
	public static SocialPlatformController Instance {
		get {
			if (!_instance) {
				_instance = FindObjectOfType<SocialPlatformController> ();
				if (!_instance) {
					GameObject go = new GameObject ("SocialPlatformController");
					_instance = go.AddComponent<SocialPlatformController> ();
				}
			}
			return _instance;
		}
	}

	void Start () {
		// Activate makes Play Games the Social backend, so it must run before Authenticate and the
		// report calls below.
		PlayGamesPlatform.Activate ();
		Debug.Log ("GameData.Instance.isAlreadyLogoutGPG = " + GameData.Instance.isAlreadyLogoutGPG);
		// After a recorded logout sign-in is skipped, so the report methods stay no-ops while
		// localUser is unauthenticated.
		if (!GameData.Instance.isAlreadyLogoutGPG) {
			Debug.Log ("Authenticate GPG");
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					Debug.Log ("Authentication succeed");
				} else {
					Debug.Log ("Authentication failed");
				}
			});
		} else {
			Debug.Log ("Do nothing");
		}
	}

		
	void HandleOnAchievementUnlocked(string achievementId) {
		Debug.Log ("Trigger AchievementId " + achievementId + " success");
	}
	
	void HandleOnScoreSubmitted(string leaderboardId) {
		Debug.Log ("Submit score to Leaderboard success: " + leaderboardId);
	}

	#region General Methods
	public void CheckingAchievement () {
		Debug.Log ("CheckingAchievement");
		Debug.Log ("GameData.Instance.progression = " + GameData.Instance.progression);
		// These are separate ifs, not else-ifs, so progression 47 reports the first three
		// achievements on every call; the chapter flags keep each analytics event to one send.
		if (GameData.Instance.progression >= 15) {
			Debug.Log ("Achievement - unlock chapter 2 in story mode");
			TriggerAchievement ("CgkIv4nVyq4FEAIQAg");
			if (!GameData.Instance.isFinishedChapter1) {
				AnalyticsManagerRedHead.Instance.AnalyticsChapterFinished("1", "ch 1");
				GameData.Instance.isFinishedChapter1 = true;
			}
		} 
		if (GameData.Instance.progression >= 30) {
			Debug.Log ("Achievement - unlock chapter 3 in story mode");
			TriggerAchievement ("CgkIv4nVyq4FEAIQAw");
			if (!GameData.Instance.isFinishedChapter2) {
				AnalyticsManagerRedHead.Instance.AnalyticsChapterFinished("2", "ch 2");
				GameData.Instance.isFinishedChapter2 = true;
			}
		}
		if (GameData.Instance.progression >= 45) {
			Debug.Log ("Achievement - unlock chapter 4 in story mode");
			TriggerAchievement ("CgkIv4nVyq4FEAIQBA");
			if (!GameData.Instance.isFinishedChapter3) {
				AnalyticsManagerRedHead.Instance.AnalyticsChapterFinished("3", "ch 3");
				GameData.Instance.isFinishedChapter3 = true;
			}
		} 
		if (GameData.Instance.progression >= 60) {
			Debug.Log ("Achievement - story mode complete");
			TriggerAchievement ("CgkIv4nVyq4FEAIQEg");
			if (!GameData.Instance.isFinishedChapter4) {
				AnalyticsManagerRedHead.Instance.AnalyticsChapterFinished("4", "ch 4");
				GameData.Instance.isFinishedChapter4 = true;
			}
		}
		// Saves even when no threshold was reached, persisting any chapter flags set above.
		GameData.Instance.SaveProgress ();
	}

	public void TriggerAchievement (string achievementId) {
		Debug.Log("SocialPlatformController: Triggering achievement, login status " + Social.localUser.authenticated);

		if (Social.localUser.authenticated) {
			Debug.Log ("SocialPlatformController: Achievement " + achievementId);		
			// 100.0 reports the achievement as fully complete; the callback only logs the result.
			Social.ReportProgress (achievementId, 100.0, (bool result) => {
				Debug.Log ("SocialPlatformController: Achievement reported, status " + result);
			});
		}
	}
		
	public void SubmitScoreLeaderboard (int score) {
		Debug.Log ("SocialPlatformController: Submit score, login status " + Social.localUser.authenticated);

		// Without authentication the score is dropped rather than queued.
		if (Social.localUser.authenticated) {
			Debug.Log ("SocialPlatformController: Score " + score);

			// The leaderboard id is fixed, so every score goes to the same board.
			Social.ReportScore (score, "CgkIv4nVyq4FEAIQAQ", (bool result) => {
				Debug.Log ("SocialPlatformController: Score submitted, status " + result);
			});
		}
	}
	#endregion
}
