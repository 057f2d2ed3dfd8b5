/*
 * On start, the first pass with a zero ad counter only increments it; later passes show the
 * level-end ad and call DisplayAd five seconds afterwards.
 */
using UnityEngine;

public class AdsShowMethod : MonoBehaviour {
	
    void Start()
    {
        
		if (Constants.AdsCounter == 0)
		{
			Constants.AdsCounter ++; 
		}
		else
		{
			SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
			Invoke ("RequestForLoadAds" , 5f);
		}
	}

	
	void RequestForLoadAds()
	{
		SingeltonBase<AdsManager>.Instance.DisplayAd();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
