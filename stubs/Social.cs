// Stand-in for the game services (Unity's Social API, Google Play Games): a local service. The
// local user signs in at once; achievements and scores are printed on the console.
using System;

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("Social: signed in");
			callback(true);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform { }
}

namespace UnityEngine
{
	public static class Social
	{
		public static readonly SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Social: achievement " + achievementID + " " + progress);
			callback(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Social: score " + score + " to " + board);
			callback(true);
		}
	}
}

namespace GooglePlayGames
{
	public static class PlayGamesPlatform
	{
		public static void Activate() { UnityEngine.Debug.Log("Social: Play Games platform active"); }
	}
}
