// Stand-in for the Facebook side of the game (SocialController, which wraps the Facebook SDK): a
// local service. A post is printed and answered as a successful share; nothing leaves the machine.
using UnityEngine;

public class SocialController : SingletonMonoBehaviour<SocialController>
{
	public void PostToFacebook(string message)
	{
		Debug.Log("Social: Facebook post \"" + message + "\"");
		Messenger.Broadcast("ShowSocialNotification", 0, true);
	}
}
