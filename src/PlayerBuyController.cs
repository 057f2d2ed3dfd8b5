using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player selection menu: a lock per player, the buy panel and the coin count.
/// </summary>
public class PlayerBuyController : MonoBehaviour
{
	public GameObject[] playerLocks;
	public GameObject buyPanel;
	public Text totalCoinsText;

	public void setButtonsStatus()
	{
		for (int i = 0; i < playerLocks.Length; i++)
			playerLocks[i].SetActive(!UserPrefs.playerUnlockArray[i]);
	}

	public void setBuyPanel()
	{
		buyPanel.SetActive(!UserPrefs.playerUnlockArray[UserPrefs.playerID]);
	}

	public void setTotalCoins()
	{
		totalCoinsText.text = UserPrefs.totalCoins.ToString();
	}
}
