/*
 * Routes a button click by the clicked object's name. The Twitter button plays a click sound and
 * grants a one-time gem, then either opens the tweet popup or starts a login. The post and cancel
 * buttons hand off to the SocialManagerLocalize on the object tagged TweetField and then restore
 * sound.
 */
using UnityEngine;
using SocialAPI.Abstract;

namespace Prime31
{
	public class SocialManagerListener : MonoBehaviour
	{
		#region MonoBehaviour
		#endregion
		public void BtnOnClick()
		{
			if (this.name.Equals ("btn_Twitter")) {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
				if (UserPrefs.isSound) {
					// Music is unmuted below only when the user is already logged in; when a login
					// starts instead, it stays muted here.
					SingeltonBase<SoundManager>.Instance.MuteMusic();
				}
				// The flag makes the gem a one-time award shared with the post branch, so
				// whichever is clicked first adds the gem and the other adds nothing.
				if(!UserPrefs.gemAwardedOnTwitterShare){					
					UserPrefs.totalGems++;
					UserPrefs.gemAwardedOnTwitterShare = true;
					UserPrefs.Save();
				}

				SocialManager socialManager = GameObject.FindWithTag("SocialManager").GetComponent<SocialManager>();

				if(socialManager.TwitterIsLogedIn()){
					// The tag lookup stops a second popup from being created while one is open.
					if (GameObject.FindWithTag("TweetPopup") == null) {
						Instantiate (Resources.Load ("uGUIMenus/TweetPopup"));
					}

					if (UserPrefs.isSound) {
						SingeltonBase<SoundManager>.Instance.UnMuteMusic();
					}
				}else{
					socialManager.TwitterLogin();
				}
			} else if (this.name.Equals ("btnPostTweet")) {
				GameObject.FindWithTag("TweetField").GetComponent<SocialManagerLocalize>().postTweet();
				if (UserPrefs.isSound) {
					SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.UNMUTESOUND);
				}
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);

				if(!UserPrefs.gemAwardedOnTwitterShare){					
					UserPrefs.totalGems++;
					UserPrefs.gemAwardedOnTwitterShare = true;
					UserPrefs.Save();
				}

			} else if (this.name.Equals ("btnCancelTweet")) {
				GameObject.FindWithTag("TweetField").GetComponent<SocialManagerLocalize>().hideTwitterDialogue();
				if (UserPrefs.isSound) {
					SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.UNMUTESOUND);
				}
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			}

		}

	}
}
