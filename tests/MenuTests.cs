/*
 * Exercises menu, outfit, shop, social, ad, motion, effect, save and debug components by building
 * small scenes through the GameTest helpers, stepping or running the engine and then checking
 * scene objects, PlayerPrefs, the played sound and the captured log. Scenes are built inside
 * Engine.Load callbacks, so local variables assigned there are only filled once the load runs.
 * Each test seeds UserPrefs or Variables statics before loading, because the components read that
 * saved state when they start. Popup and Tap wrap the buy-popup scene so one test can rebuild it
 * several times with different player IDs.
 */
using Newtonsoft.Json;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Reads whether the renderer on the child at the slash-separated path is enabled, which is how
	/// the outfit tests see which pieces are worn; the lookup assumes the child and its
	/// MeshRenderer both exist.
	/// </summary>
	static bool Shown(Transform container, string path)
	{
		return container.FindChild(path).GetComponent<MeshRenderer>().enabled;
	}

	[Fact]
	public void Decorations_PickupUnlocksThePropAndMovesItHome()
	{
		GameObject bed = null;
		// The player carries a Rigidbody and the bed a second box argument set to true, so on the
		// first step the two overlap and the bed's DecorationController sees the pickup.
		Engine.Load(() =>
		{
			Sounds();
			var body = Make("Player", "Player");
			Box<BoxCollider>(body).gameObject.AddComponent<Rigidbody>();
			bed = Make("MermaidBed");
			Box<BoxCollider>(bed, 1, true);
			bed.AddComponent<DecorationController>().positionInHome = Make("Home", x: 10).transform;
			bed.AddComponent<BedController>().enabled = false;
			Make("Sparkle", parent: bed);
			Make("MermaidBedSilhoutte");
		});
		Engine.Step();
		// One step is enough for the whole pickup: popup, sound, move to the Home x of 10, saved
		// unlock, removed sparkle and silhouette, and disabled controllers.
		Assert.NotNull(GameObject.Find("DecorateHomePopup(Clone)"));
		Assert.Same(sounds.collectibleSounds[4], Played);
		Assert.Equal(10f, bed.transform.position.x);
		// The unlock is saved as JSON under decorationProps, so the check looks for the key and
		// value pair inside the string rather than parsing it.
		Assert.Contains("\"MermaidBed\":true", PlayerPrefs.GetString("decorationProps"));
		Assert.Null(GameObject.Find("Sparkle"));
		Assert.Null(GameObject.Find("MermaidBedSilhoutte"));
		Assert.False(bed.GetComponent<DecorationController>().enabled);
		Assert.False(bed.GetComponent<BedController>().enabled);
		// BedController stays off right after the pickup and is enabled again within the following
		// 3 seconds.
		Engine.Run(3f);
		Assert.True(bed.GetComponent<BedController>().enabled);
	}

	[Fact]
	public void Decorations_AnUnlockedPropIsPlacedAtStart()
	{
		// Seeding the unlock before load makes the prop start in its unlocked state without any
		// pickup or collider.
		UserPrefs.decorationPropsUnlockArray["piano"] = true;
		GameObject piano = null;
		Engine.Load(() =>
		{
			piano = Make("piano");
			piano.AddComponent<DecorationController>().positionInHome = Make("Home", z: 4).transform;
			Make("Sparkle", parent: piano);
			Make("PianoSilhoutte");
		});
		Engine.Step();
		// The prop is moved to the Home z of 4 on the first step, with the same cleanup as a
		// pickup but no popup or sound checked.
		Assert.Equal(4f, piano.transform.position.z);
		Assert.False(piano.GetComponent<DecorationController>().enabled);
		Assert.Null(GameObject.Find("PianoSilhoutte"));
		Assert.Null(GameObject.Find("Sparkle"));
	}

	/// <summary>The pieces the outfit arrays name, each with its renderer off.</summary>
	static Transform Fill(Transform container)
	{
		string[] styles = { "Canvas", "Clone", "Leather", "Moza", "Santa" };
		for (int i = 0; i < 5; i++)
		{
			// Names follow the container: "Hats" gives Hat1 to Hat5, "Glasses" gives Glasses1 to
			// Glasses5, and any other container gives a style name plus its own name from the
			// sixth character on, so a container name whose tail is FL yields CanvasFL through
			// SantaFL.
			string name = container.name == "Hats" ? "Hat" + (i + 1) : container.name == "Glasses" ? "Glasses" + (i + 1) : styles[i] + container.name.Substring(5);
			var piece = Make(name, parent: container.gameObject);
			// Glasses2 to Glasses5 get a Lens child and the renderer goes on that child, while
			// Glasses1 keeps its renderer on itself; that is why later checks use "Glasses3/Lens"
			// but plain "Glasses1".
			if (name.StartsWith("Glasses") && i > 0) piece = Make("Lens", parent: piece);
			piece.AddComponent<MeshRenderer>().enabled = false;
		}
		return container;
	}

	[Fact]
	public void Outfits_ShowTheSavedPiecesOnStartAndHideThem()
	{
		// Saved indices are zero-based against one-based piece names: currHat 1 should show Hat2
		// and currGlasses 2 should show Glasses3/Lens.
		UserPrefs.catData[0].currHat = 1;
		UserPrefs.catData[0].currGlasses = 2;
		Texture[] hair = { new Texture(), new Texture() };
		CuteCatOutfitController outfit = null;
		Engine.Load(() =>
		{
			// Hats and glasses are filled before the controller starts, since every piece begins
			// with its renderer off and only the start-up logic turns the saved ones on.
			outfit = Make("Cat").AddComponent<CuteCatOutfitController>();
			outfit.hatContainer = Fill(Make("Hats").transform);
			outfit.glassesContainer = Fill(Make("Glasses").transform);
			var head = Make("Hair");
			head.AddComponent<SkinnedMeshRenderer>();
			head.AddComponent<HairTextureHandler>().hairTextures = hair;
			outfit.hairContainer = head.transform;
		});
		Engine.Step();
		Assert.True(Shown(outfit.hatContainer, "Hat2"));
		Assert.False(Shown(outfit.hatContainer, "Hat1"));
		Assert.True(Shown(outfit.glassesContainer, "Glasses3/Lens"));
		// Hair uses the first texture while the outfit is shown normally.
		Assert.Same(hair[0], outfit.hairContainer.GetComponent<Renderer>().material.mainTexture);
		// showHat and showGlasses are called with other indices before hideOutfitNormal, and the
		// saved pieces still end up hidden.
		outfit.showHat(1);
		outfit.showGlasses(1);
		outfit.hideOutfitNormal();
		Assert.False(Shown(outfit.hatContainer, "Hat2"));
		Assert.False(Shown(outfit.glassesContainer, "Glasses3/Lens"));

		// hideOutfit(1) hides the saved pieces and swaps the hair to the second texture, unlike
		// hideOutfitNormal.
		outfit.showOutfitOnStart();
		outfit.hideOutfit(1);
		Assert.False(Shown(outfit.hatContainer, "Hat2"));
		Assert.False(Shown(outfit.glassesContainer, "Glasses3/Lens"));
		Assert.Same(hair[1], outfit.hairContainer.GetComponent<Renderer>().material.mainTexture);
		// resetOutfit writes -1 into the saved hat and glasses, which is the value the rig test
		// uses for no hat worn.
		outfit.resetOutfit();
		Assert.Equal(-1, UserPrefs.catData[0].currHat);
		Assert.Equal(-1, UserPrefs.catData[0].currGlasses);
	}

	[Fact]
	public void Outfits_RigControllersFindTheirSlotsAndSkipWhatIsNotWorn()
	{
		// No hat, Glasses1 and the fourth style (Moza) for shoes are saved, so only those pieces
		// should end up visible.
		UserPrefs.catData[0].currHat = -1;
		UserPrefs.catData[0].currGlasses = 0;
		UserPrefs.catData[0].currShoes = 3;
		GameObject fluffly = null, normal = null;
		// Builds the child path named by a string constant read from the controller type, creating
		// each missing segment and reusing ones already made, then fills the last segment as an
		// outfit container.
		void Slot(GameObject root, System.Type type, string name)
		{
			Transform t = root.transform;
			foreach (string part in Const<string>(type, name).Split('/'))
				t = t.FindChild(part) ?? Make(part, parent: t.gameObject).transform;
			Fill(t);
		}
		Engine.Load(() =>
		{
			fluffly = Make("Fluffly");
			// The Fluffly rig gets hat, glasses and four shoe slots; the Normal rig below only
			// gets hat and glasses.
			foreach (string slot in new[] { "hatBody", "glassesBody", "rearLeftShoeBody", "rearRightShoeBody", "frontLeftShoeBody", "fronRightShoeBody" })
				Slot(fluffly, typeof(FlufflyCatOutfitController), slot);
			fluffly.AddComponent<FlufflyCatOutfitController>();
			normal = Make("Normal");
			Slot(normal, typeof(NormalCatOutfitController), "hatBody");
			Slot(normal, typeof(NormalCatOutfitController), "glassesBody");
			normal.AddComponent<NormalCatOutfitController>();
		});
		Engine.Step();
		var renderers = fluffly.GetComponentsInChildren<MeshRenderer>(true);
		// With the seeded data the Fluffly rig shows Glasses1 and the four Moza shoes, and no hat
		// because currHat is -1; the names are compared in hierarchy order.
		Assert.Equal(new[] { "Glasses1", "MozaFL", "MozaFR", "MozaRL", "MozaRR" }, System.Array.FindAll(renderers, r => r.enabled).Select(r => r.name));
		Assert.Equal(new[] { "Glasses1" }, System.Array.FindAll(normal.GetComponentsInChildren<MeshRenderer>(true), r => r.enabled).Select(r => r.name));
		fluffly.GetComponent<FlufflyCatOutfitController>().hideShoes();
		// After hideShoes only Glasses1 is still enabled among all renderers, inactive ones
		// included.
		Assert.All(renderers, r => Assert.Equal(r.name == "Glasses1", r.enabled));
	}

	/// <summary>
	/// Resets the engine each call so one test can rebuild the buy popup for several player IDs;
	/// playerID is set before load because the popup reads it when it starts.
	/// </summary>
	BuyPopUpController Popup(int playerID)
	{
		Engine.Reset();
		UserPrefs.playerID = playerID;
		BuyPopUpController popup = null;
		Engine.Load(() =>
		{
			popup = Make("BuyPopup", "BuyPopup").AddComponent<BuyPopUpController>();
			popup.buyText = popup.gameObject.AddComponent<Text>();
			popup.coinsSprite = popup.gameObject.AddComponent<Image>();
			var menu = Make("Selection", "PlayerSelectionMenu").AddComponent<PlayerBuyController>();
			// Four lock objects line up with player indices 0 to 3, so buying player 1 is expected
			// to remove Lock1 and leave Lock2.
			menu.playerLocks = new[] { Make("Lock0"), Make("Lock1"), Make("Lock2"), Make("Lock3") };
			menu.buyPanel = Make("BuyPanel");
			menu.totalCoinsText = menu.gameObject.AddComponent<Text>();
			var menus = Make("Menus").AddComponent<MenuManager>();
			// The menu manager is given its menu paths and the selection menu as the open menu, so
			// a purchase can close PlayerSelection and open LevelSelection.
			menus.menuPaths = new[] { "uGUIMenus/PlayerSelection", "uGUIMenus/LevelSelection" };
			menus.openMenu = menu.gameObject;
		});
		Engine.Step();
		return popup;
	}

	void Tap(BuyPopUpController popup, string button)
	{
		// Clicks are simulated by a fresh object whose name is the button name, so the popup can
		// only tell buttons apart by name.
		popup.onBtnClick(new GameObject(button));
		Engine.Step();
	}

	[Fact]
	public void UnlockingACat_YesBuysPlayerOneWithCoins()
	{
		// Player 1 costs 150 coins, so 200 coins leave 50 after buying, both in UserPrefs and in
		// PlayerPrefs.
		UserPrefs.totalCoins = 200;
		var popup = Popup(1);
		Assert.Contains("150 Coins", popup.buyText.text);
		Assert.True(popup.coinsSprite.enabled);
		// Marking the popup as opened from the play button is what makes a purchase continue on to
		// the level selection menu.
		popup.IsSourcePlayBtn = true;
		var selection = GameObject.Find("Selection").GetComponent<Text>();
		Tap(popup, "btn_Yes");
		Assert.Equal(50, UserPrefs.totalCoins);
		Assert.Equal(1, PlayerPrefs.GetInt("playerUnlock1"));
		Assert.Equal(50, PlayerPrefs.GetInt("totalCoins"));
		Assert.Contains("Analytics: PlayerSelection:1", log.ToString());
		Assert.Null(GameObject.Find("Lock1"));
		Assert.NotNull(GameObject.Find("Lock2"));
		Assert.Null(GameObject.Find("BuyPanel"));
		Assert.Equal("50", selection.text);
		// Uses == instead of Assert.Null because a destroyed Unity object compares equal to null
		// while the C# reference is still set.
		Assert.True(popup == null);
		Assert.Null(GameObject.Find("Selection"));
		Assert.NotNull(GameObject.Find("LevelSelection(Clone)"));
	}

	[Fact]
	public void UnlockingACat_ShortOfCoinsInAppRestoreAndNo()
	{
		// With 149 coins player 2 is one coin short, so Yes opens the out-of-coins popup and
		// leaves the popup, coins and unlock unchanged.
		UserPrefs.totalCoins = 149;
		var popup = Popup(2);
		Tap(popup, "btn_Yes");
		Assert.NotNull(GameObject.Find("LevelOutOfCoins(Clone)"));
		Assert.True(popup != null);
		Assert.Equal(149, UserPrefs.totalCoins);
		Assert.False(UserPrefs.playerUnlockArray[2]);

		// Player 3 is priced at 0.99$ instead of coins, so the coin sprite is hidden and Yes goes
		// to the in-app path, which logs that the unlock-all item was not bought.
		popup = Popup(3);
		Assert.False(popup.coinsSprite.enabled);
		Assert.Contains("0.99$", popup.buyText.text);
		Tap(popup, "btn_Yes");
		Assert.Contains("unlockall not bought", log.ToString());
		Assert.False(UserPrefs.playerUnlockArray[3]);

		// With RestorePurchases set, Yes on player 1 queries the store inventory instead of
		// spending coins, so the 149 coins stay.
		Variables.RestorePurchases = true;
		popup = Popup(1);
		Tap(popup, "btn_Yes");
		Assert.Contains("Store: inventory holds nothing", log.ToString());
		Assert.Equal(149, UserPrefs.totalCoins);
		// No closes and destroys the popup.
		Tap(popup, "btn_No");
		Assert.True(popup == null);
	}

	[Fact]
	public void TwitterShare_AwardsOneGemLogsInTweetsAndCancels()
	{
		Engine.Load(() =>
		{
			Sounds();
			// SocialManager and the TweetField are tagged so the listeners can find them, and the
			// TweetPopup prefab is registered before any button opens it.
			Make("Social", "SocialManager").AddComponent<SocialAPI.Abstract.SocialManager>();
			foreach (string button in new[] { "btn_Twitter", "btnPostTweet", "btnCancelTweet" })
				Make(button).AddComponent<SocialManagerListener>();
			var field = Make("TweetField", "TweetField");
			field.AddComponent<InputField>();
			field.AddComponent<SocialManagerLocalize>();
			Engine.SetPrefab("uGUIMenus/TweetPopup", Make("TweetPopup", "TweetPopup"));
		});
		Engine.Step();
		// Each simulated click runs the listener's handler and then one step so the results show
		// in the scene.
		void Click(string button) { GameObject.Find(button).GetComponent<SocialManagerListener>().BtnOnClick(); Engine.Step(); }

		// The first Twitter tap awards one gem, saves it, opens the tweet popup and mutes the
		// background sound.
		Click("btn_Twitter");
		Assert.Equal(1, UserPrefs.totalGems);
		Assert.Equal(1, PlayerPrefs.GetInt("totalGems"));
		Assert.NotNull(GameObject.FindWithTag("TweetPopup"));
		Assert.True(sounds.BackgroundSoundSource.mute);
		// The tweet text must be saved from the field before posting, because the post logs that
		// saved text.
		GameObject.Find("TweetField").GetComponent<SocialManagerLocalize>().saveTweetText();
		Click("btnPostTweet");
		Assert.Contains("Twitter post: Attack with the ferocity", log.ToString());
		Assert.Null(GameObject.FindWithTag("TweetPopup"));
		Assert.False(sounds.BackgroundSoundSource.mute);
		Assert.Same(sounds.stateSounds[(int)GameManager.SoundState.BUTTONCLICKSOUND], Played);

		// A second tap opens the popup again but awards no gem and leaves the background sound
		// unmuted.
		Click("btn_Twitter");
		Assert.Equal(1, UserPrefs.totalGems);
		Assert.NotNull(GameObject.FindWithTag("TweetPopup"));
		Assert.False(sounds.BackgroundSoundSource.mute);
		Click("btnCancelTweet");
		Assert.Null(GameObject.FindWithTag("TweetPopup"));
	}

	[Fact]
	public void Ads_TheFirstLoadOnlyCountsLaterLoadsShowAndRequestAnAd()
	{
		// The first load only raises AdsCounter to 1 and logs nothing about ads.
		Engine.Load(() => Make("Ads").AddComponent<AdsShowMethod>());
		Engine.Step();
		Assert.Equal(1, Constants.AdsCounter);
		Assert.DoesNotContain("Ads:", log.ToString());
		// The second load shows the level-end ad within 4.9 seconds and requests the next ad only
		// between 4.9 and 5.1 seconds.
		Engine.Load(() => Make("Ads").AddComponent<AdsShowMethod>());
		Engine.Run(4.9f);
		Assert.Contains("Ads: level-end ad shown", log.ToString());
		Assert.DoesNotContain("Ads: ad requested", log.ToString());
		Engine.Run(0.2f);
		Assert.Contains("Ads: ad requested", log.ToString());
	}

	[Fact]
	public void MenuMotion_PanelsSlideAndTheCatSwingsAndMeowsWhenClicked()
	{
		GameObject down = null, still = null, side = null, cat = null;
		Engine.Load(() =>
		{
			Sounds();
			Make("Main Camera", "MainCamera").AddComponent<Camera>();
			(down = Make("Panel")).AddComponent<AnimationDown>();
			(still = Make("AnimalDescriptionPanel")).AddComponent<AnimationDown>();
			(side = Make("Side")).AddComponent<AnimationRight>();
			cat = Make("Cat", "Player", z: 5);
			cat.transform.eulerAngles = new Vector3(0, 150, 0);
			Box<BoxCollider>(cat);
			cat.AddComponent<CatRotateScript>();
		});
		Engine.Step();
		// Panels start one unit up after the first step and slide at an easing rate: the down
		// panel is at 0.5 after 1 second, not the 0.67 a linear three-second slide would give.
		Assert.Equal(1f, down.transform.position.y);
		Engine.Run(1);
		Assert.Equal(0.5f, down.transform.position.y, 3);
		Assert.Equal(0.325f, side.transform.position.x, 3);
		// The cat starts at yaw 150 and swings to 170 after 1 second and to 210 after 3 seconds.
		Assert.Equal(170f, cat.transform.eulerAngles.y, 1);
		Engine.Run(2);
		Assert.Equal(0f, down.transform.position.y, 3);
		Assert.Equal(0.65f, side.transform.position.x, 3);
		// The panel named AnimalDescriptionPanel has the same component but stays at y 0
		// throughout.
		Assert.Equal(0f, still.transform.position.y);
		Assert.Equal(210f, cat.transform.eulerAngles.y, 1);
		Engine.Run(3);
		// After 6 seconds in total the cat is back near its starting yaw of 150.
		Assert.InRange(cat.transform.eulerAngles.y, 149.5f, 151f);

		// A click at screen center hits the cat's collider five units in front of the camera,
		// which plays the first cat sound.
		Engine.Click(new Vector3(Screen.width / 2, Screen.height / 2, 0));
		Engine.Step();
		Assert.Same(sounds.catSounds[0], Played);
	}

	[Fact]
	public void Effects_HurdleSparksAndTheHydrantSpraysOnce()
	{
		GameObject drop = null;
		Engine.Load(() =>
		{
			Sounds();
			// The hurdle and the player both sit at the origin, so the hurdle's collision fires on
			// the first step.
			Box<BoxCollider>(Make("Hurdle")).gameObject.AddComponent<HurdleEffectController>();
			Box<BoxCollider>(Make("Player", "Player")).gameObject.AddComponent<Rigidbody>();
			Box<BoxCollider>(Make("Hydrant", x: 10)).gameObject.AddComponent<HydrantWaterController>();
			drop = Make("Drop", "Rain", x: 20);
			Box<BoxCollider>(drop).gameObject.AddComponent<Rigidbody>();
		});
		Engine.Step();
		Assert.NotNull(GameObject.Find("Sparks(Clone)"));
		Assert.Same(sounds.breakableSounds[0], Played);
		// The sparks effect is removed within half a second.
		Engine.Run(0.5f);
		Assert.Null(GameObject.Find("Sparks(Clone)"));

		// Moving the Rain-tagged drop onto the hydrant at x 10 starts the water effect and the
		// splash sound.
		drop.transform.position = new Vector3(10, 0, 0);
		Engine.Step();
		Assert.NotNull(GameObject.Find("HydrantWaterEffect(Clone)"));
		Assert.Same(sounds.stateSounds[(int)GameManager.SoundState.WATERSPLASHSOUND], Played);
		Engine.Run(4f);
		Assert.Null(GameObject.Find("HydrantWaterEffect(Clone)"));
		// Leaving and re-entering after the effect has ended does not spray again, so the hydrant
		// sprays only once.
		drop.transform.position = new Vector3(20, 0, 0);
		Engine.Step();
		drop.transform.position = new Vector3(10, 0, 0);
		Engine.Step();
		Assert.Null(GameObject.Find("HydrantWaterEffect(Clone)"));
	}

	[Fact]
	public void Effects_RunDustSkidStealthAndAFadingScore()
	{
		GameObject score = null;
		PlayerRunningEffectController effects = null;
		Engine.Load(() =>
		{
			(score = Make("Score")).AddComponent<TextMesh>();
			score.AddComponent<ScoreTextScript>();
			effects = Make("Player").AddComponent<PlayerRunningEffectController>();
			effects.runningEffect = effects.gameObject.AddComponent<ParticleSystem>();
			effects.SkidEffect = Make("Skid");
			effects.StealthEffect = Make("Stealth");
		});
		Engine.Run(0.5f);
		// The score text rises at one unit per second and fades, reaching alpha 0.52 at half a
		// second, and is destroyed by 1.02 seconds.
		Assert.Equal(0.5f, score.transform.position.y, 2);
		Assert.Equal(0.52f, score.GetComponent<TextMesh>().color.a, 2);
		Engine.Run(0.52f);
		Assert.True(score == null);

		// Running dust is switched through the particle system's emission flag, while skid and
		// stealth effects are objects turned inactive, so GameObject.Find stops finding them.
		effects.stopRunEffect();
		Assert.False(effects.runningEffect.enableEmission);
		effects.playRunEffect();
		Assert.True(effects.runningEffect.enableEmission);
		effects.stopSkidEffect();
		effects.stopStealthEffect();
		Assert.Null(GameObject.Find("Skid") ?? GameObject.Find("Stealth"));
		effects.playSkidEffect();
		effects.playStealthEffect();
		Assert.True(effects.SkidEffect.activeSelf && effects.StealthEffect.activeSelf);
	}

	[Fact]
	public void Saving_WritesProgressCatsAndPropsToPlayerPrefs()
	{
		// Seeds progress, a cat outfit and a prop unlock, then saves once and reads every key back
		// from PlayerPrefs.
		UserPrefs.totalCoins = 120;
		UserPrefs.totalGems = 2;
		UserPrefs.gemAwardedOnTwitterShare = true;
		UserPrefs.playerUnlockArray[2] = true;
		UserPrefs.catData[2].currHat = 3;
		UserPrefs.decorationPropsUnlockArray["piano"] = true;
		UserPrefs.Save();
		Assert.Equal(120, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(2, PlayerPrefs.GetInt("totalGems"));
		Assert.Equal(1, PlayerPrefs.GetInt("gemAwardedOnTwitterShare"));
		// Index 0 is saved as unlocked without this test setting it, and index 2 comes from the
		// seeded value.
		Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { 0, 1, 2, 3 }.Select(i => PlayerPrefs.GetInt("playerUnlock" + i)));
		var cats = JsonConvert.DeserializeObject<CatSerializer>(PlayerPrefs.GetString("catData")).catData;
		// Cat data is saved as JSON with cats 0 to 3 in order, so index 2 holds the seeded hat.
		Assert.Equal(new[] { 0, 1, 2, 3 }, cats.Select(c => c.catNo));
		Assert.Equal(3, cats[2].currHat);
		var props = JsonConvert.DeserializeObject<DecorationPropsSerializer>(PlayerPrefs.GetString("decorationProps")).propsData;
		// All six props are saved, including the locked Mirror as false.
		Assert.Equal(6, props.Count);
		Assert.True((bool)props["piano"]);
		Assert.False((bool)props["Mirror"]);
	}

	[Fact]
	public void DebugReceivers_LogCollisionsAndTakeTheSwimEvents()
	{
		Engine.Load(() =>
		{
			var wall = Make("Wall");
			// The ball falls onto the wall's collider on the first step, and CheckCollision logs
			// the other object's name as an error.
			Box<BoxCollider>(wall).gameObject.AddComponent<CheckCollision>();
			wall.AddComponent<AnimationEventExceptionHandler>();
			Box<BoxCollider>(Make("Ball")).gameObject.AddComponent<Rigidbody>();
		});
		Engine.Step();
		Assert.Contains("Error: Ball", log.ToString());
		// SendMessage reports a missing receiver, so the absence of that text shows the wall takes
		// both swim animation events.
		GameObject.Find("Wall").SendMessage("startSwimStroke");
		GameObject.Find("Wall").SendMessage("endSwimStroke");
		Assert.DoesNotContain("has no receiver", log.ToString());
	}
}
