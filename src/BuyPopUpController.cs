/*
 * Popup for unlocking the selected player. Start writes a coin-price prompt for players 1 and 2
 * and an in-app purchase prompt for any other player. Clicking Yes restores purchases, spends
 * coins or starts the store purchase, and any other button just closes the popup. After a coin
 * purchase it saves prefs, refreshes the player selection menu and can advance to the next menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyPopUpController : MonoBehaviour
{
		/// <summary>
		/// Replaced in Start with the price looked up for the current player.
		/// </summary>
		string coinsUnlockText = "Unlock Texture\nfor\n\t    150 Coins?";
		string inAppUnlockText = "Do you want to\npurchase\nall textures\nfor 0.99$?";
		private bool isSourcePlayBtn = false;
		public Text buyText;
		public Image coinsSprite;
		public bool IsSourcePlayBtn
		{
		get
		{
			return isSourcePlayBtn;
		}
		set 
		{
			isSourcePlayBtn = value;
		}			
		}
		// Use this for initialization
		void Start ()
		{
		// PLAYER_PRICES is indexed by UserPrefs.playerID, so the id must lie inside that array.
		coinsUnlockText = "Unlock Texture\nfor\n\t    " + Constants.PLAYER_PRICES [UserPrefs.playerID] + " Coins?";		

		if (UserPrefs.playerID == 1)
		{
			buyText.text = coinsUnlockText;
			coinsSprite.enabled = true;
		}
		else if (UserPrefs.playerID == 2)
		{
			buyText.text = coinsUnlockText;
			coinsSprite.enabled = true;
		}
		else
		{
			buyText.text = inAppUnlockText;
			coinsSprite.enabled = false;
		}
		}

		public void onBtnClick (GameObject sender)
		{
				// Any button not named btn_Yes closes the popup without buying.
				if (sender.name.Equals ("btn_Yes")) {
						// When the restore flag is set, Yes queries the store inventory instead of
						// buying.
						if (Variables.RestorePurchases) {
								SingeltonBase<StoreManager>.Instance.queryInventory ();
						} else if (UserPrefs.playerID == 1 || UserPrefs.playerID == 2) {
								// A balance equal to the price is enough; for example, 150 coins
								// buys a 150-coin player and leaves 0.
								if (UserPrefs.totalCoins >= Constants.PLAYER_PRICES [UserPrefs.playerID]) {
										UserPrefs.totalCoins -= Constants.PLAYER_PRICES [UserPrefs.playerID];
										UserPrefs.playerUnlockArray [UserPrefs.playerID] = true;
										// Persists the new balance and the unlock flag.
										UserPrefs.Save ();
										SingeltonBase<GAManager>.Instance.LogDesignEvent ("PlayerSelection:" + UserPrefs.playerID);
										PlayerBuyController buyController = GameObject.FindGameObjectWithTag ("PlayerSelectionMenu").GetComponent<PlayerBuyController> ();
										buyController.setButtonsStatus ();
										buyController.setBuyPanel ();
										buyController.setTotalCoins ();
										destroyBuyMenu ();
										// If the popup was opened from the play button, a
										// successful buy continues straight to the next menu.
										if (isSourcePlayBtn) {
												SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
										}
								} else {
										Object.Instantiate (Resources.Load ("uGUIMenus/LevelOutOfCoins"));
								}
						} else {
								// Players other than 1 and 2 are not bought with coins; Yes starts
								// the in-app package purchase instead.
								purchasePackage ();
						}
				} else {
						destroyBuyMenu ();
				}
		}

		void destroyBuyMenu ()
		{
				Object.Destroy (GameObject.FindWithTag ("BuyPopup"));
		}

		void purchasePackage ()
		{
				SingeltonBase<GameManager>.Instance.PurchasePackage ("com.brilaro.mountain.lion.rampage.unlockall");
		}
}
