// Stand-in for the ad service: shows nothing, only logs what was shown or requested.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public void ShowMopubAdOnLevelEnd() { Debug.Log("Ads: level-end ad shown"); }
	public void DisplayAd() { Debug.Log("Ads: ad requested"); }
}
