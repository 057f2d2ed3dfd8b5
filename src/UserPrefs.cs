/*
 * Everything is static, so one copy of the progress is shared by all callers. catData is filled
 * when the type first initialises, and Save stores bools as 1 or 0, one key per player, before
 * committing with PlayerPrefs.Save.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// The player's progress. Save writes it to PlayerPrefs, the cats and decoration props as JSON.
/// </summary>
public class UserPrefs
{
	public static int playerID;
	public static int currentLevel;
	public static int totalCoins;
	public static int totalGems;
	public static bool isSound = true;
	public static bool gemAwardedOnTwitterShare;
	// Player 0 is unlocked from the start.
	public static bool[] playerUnlockArray = { true, false, false, false };
	/// <summary>
	/// Static initialisers run in textual order, so playerUnlockArray is ready here; newCatData
	/// makes one Cat per entry, with catNo 0 to 3.
	/// </summary>
	public static List<Cat> catData = newCatData ();
	public static Hashtable decorationPropsUnlockArray = new Hashtable {
		{ "Mirror", false }, { "piano", false }, { "linen_cabinet", false },
		{ "linen_cabinet1", false }, { "Settee", false }, { "MermaidBed", false }
	};

	static List<Cat> newCatData ()
	{
		List<Cat> cats = new List<Cat> ();
		for (int i = 0; i < playerUnlockArray.Length; i++)
			cats.Add (new Cat { catNo = i });
		return cats;
	}

	public static void Save ()
	{
		PlayerPrefs.SetInt ("totalCoins", totalCoins);
		PlayerPrefs.SetInt ("totalGems", totalGems);
		PlayerPrefs.SetInt ("gemAwardedOnTwitterShare", gemAwardedOnTwitterShare ? 1 : 0);
		for (int i = 0; i < playerUnlockArray.Length; i++)
			PlayerPrefs.SetInt ("playerUnlock" + i, playerUnlockArray [i] ? 1 : 0);
		PlayerPrefs.SetString ("catData", JsonConvert.SerializeObject (new CatSerializer (catData)));
		PlayerPrefs.SetString ("decorationProps", JsonConvert.SerializeObject (new DecorationPropsSerializer (decorationPropsUnlockArray)));
		PlayerPrefs.Save ();
	}
}
