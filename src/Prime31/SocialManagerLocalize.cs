/*
 * Backs the tweet popup: the TweetField instance fills its input with default text, saveTweetText
 * copies edits into tweetTxt, and postTweet sends that text through the SocialManager and destroys
 * the popup. While enabled, it opens the popup after a successful login, so a login started from
 * the Twitter button ends with the popup shown.
 */
using UnityEngine;
using SocialAPI.Abstract;
using UnityEngine.UI;
using System;
using SocialAPI.iOS;

namespace Prime31
{
	public class SocialManagerLocalize : MonoBehaviour {

		#region MonoBehaviour
		/// <summary>
		/// Set only by saveTweetText; postTweet sends whatever was last stored here.
		/// </summary>
		string tweetTxt;
		#endregion

		void Start() {
			if (gameObject.name.Equals("TweetField")) {
				gameObject.GetComponent<InputField>().text = "Attack with the ferocity and revenge on humans. Are you hungry? @gamestudio http://link.example/game";
			} 
		}

		void OnEnable()
		{
			TwitterManager.loginSucceededEvent += loginSucceeded;
		}


		void OnDisable()
		{
			// Unsubscribing on disable keeps the static event from calling a disabled or destroyed
			// instance.
			TwitterManager.loginSucceededEvent -= loginSucceeded;		
		}


		void twitterInitializedEvent()
		{
			Debug.LogError( "twitterInitializedEvent" );
		}


		void loginSucceeded( string username )
		{
			Debug.Log( "Successfully logged in to Twitter - SocialManager: " + username );
			showTwitterDialogue ();
		}


		void loginFailed( string error )
		{
			Debug.Log( "Twitter login failed: " + error );
		}

		public void showTwitterDialogue(){
			if (GameObject.FindWithTag("TweetPopup") == null) {
				Instantiate (Resources.Load ("uGUIMenus/TweetPopup"));
			}

		}

		public void saveTweetText(){
			tweetTxt = gameObject.GetComponent<InputField>().text;
		}

		public void postTweet(){
			SocialManager socialManager = GameObject.FindWithTag("SocialManager").GetComponent<SocialManager>();
			socialManager.TwitterPostStatus(tweetTxt);

			GameObject tweetPopup = GameObject.FindWithTag("TweetPopup");

			// Unity's object-to-bool conversion is false both for null and for destroyed objects.
			if (tweetPopup)
				Destroy (tweetPopup);
		}

		public void hideTwitterDialogue(){
			GameObject tweetPopup = GameObject.FindWithTag("TweetPopup");

			if (tweetPopup)
				Destroy (tweetPopup);
		}
	}

	
}
