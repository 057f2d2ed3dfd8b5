// Stand-in for the Twitter sign-in and posting service: login succeeds at once and raises the
// login event; a post is only logged with its text. No network is used.
using System;
using UnityEngine;

namespace SocialAPI.Abstract
{
	public class SocialManager : MonoBehaviour
	{
		bool loggedIn;

		public bool TwitterIsLogedIn() { return loggedIn; }

		public void TwitterLogin()
		{
			loggedIn = true;
			SocialAPI.iOS.TwitterManager.RaiseLoginSucceeded("player");
		}

		public void TwitterPostStatus(string status) { Debug.Log("Twitter post: " + status); }
	}
}

namespace SocialAPI.iOS
{
	public static class TwitterManager
	{
		public static event Action<string> loginSucceededEvent;
		internal static void RaiseLoginSucceeded(string username) { loginSucceededEvent?.Invoke(username); }
	}
}
