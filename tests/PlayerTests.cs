/*
 * Drives the player cat through level start, joystick steering, attacks, kills and damage using
 * the shared Gameplay scene and its player, stick, detector, buttons and prey fixtures. Tests seed
 * UserPrefs, Variables and Constants statics before or right after Gameplay, since the controllers
 * read them every frame. Results are read from the player's transform and Animator, the detector's
 * flags, the Health value, the game state and the captured log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : GameTest
{
	/// <summary>
	/// Looked up on every access, so it always reads the components of the current player object.
	/// </summary>
	PlayerController Cat { get { return player.GetComponent<PlayerController>(); } }
	Animator Anim { get { return player.GetComponent<Animator>(); } }

	[Fact]
	public void LevelStart_SpawnsTheLevelPopulationAndLogsTheStart()
	{
		// Level index 2 loads the Level3 prefab and AnimalsObjects2, so the level prefab is
		// numbered one above the index.
		UserPrefs.currentLevel = 2;
		Gameplay();
		Assert.NotNull(GameObject.Find("Level3(Clone)"));
		Assert.NotNull(GameObject.Find("AnimalsObjects2(Clone)"));
		Assert.Contains("Analytics: GamePlay:LevStart2", log.ToString());
		Assert.Null(GameObject.Find("JoystickPopup"));
	}

	[Theory]
	[InlineData(17, "Level18")]
	[InlineData(-1, "Humans2")]
	[InlineData(0, "Level1")]
	public void LevelStart_PicksThePopulationByIndex(int level, string spawned)
	{
		UserPrefs.currentLevel = level;
		Gameplay();
		Assert.NotNull(GameObject.Find(spawned + "(Clone)"));
		// Level 17 spawns Level18 with nothing tagged Populaiton, index -1 spawns Humans2 and six
		// clones in all, and only index 0 shows the joystick popup.
		Assert.Equal(level != 17, GameObject.FindWithTag("Populaiton") != null);
		Assert.Equal(level == -1 ? 6 : 1, Engine.SceneObjects().FindAll(o => o.name.EndsWith("(Clone)")).Count);
		Assert.Equal(level == 0, GameObject.Find("JoystickPopup") != null);
	}

	[Fact]
	public void Steering_TheStickRunsAndTurnsTheCat()
	{
		Gameplay();
		// A mission count above zero is needed before the stick moves the cat.
		Variables.currentMissionCount = 1;
		stick.position = new Vector2(0.2f, 1);
		Engine.Run(1);
		// A stick of (0.2, 1) held for one second moves the cat about 9 units and turns it about
		// 13 degrees, and starts the run sound and dust.
		Assert.InRange(Vector3.Distance(Vector3.zero, player.transform.position), 8.9f, 9.1f);
		Assert.InRange(player.transform.eulerAngles.y, 12.9f, 13.1f);
		Assert.True(sounds.runSoundSource.isPlaying);
		Assert.True(player.GetComponent<ParticleSystem>().enableEmission);
		Assert.Null(GameObject.Find("JoystickPopup"));
	}

	[Theory]
	[InlineData(0.3f, false, 1.5f)]
	[InlineData(0.3f, true, 2.55f)]
	[InlineData(1f, true, 12.5f)]
	[InlineData(-0.5f, false, -0.5f)]
	public void Steering_SpeedFollowsTheStickAndStealth(float y, bool stealth, float perSecond)
	{
		Gameplay();
		Variables.currentMissionCount = 1;
		detector.isStealthActive = stealth;
		stick.position = new Vector2(0, y);
		Engine.Run(1);
		Assert.InRange(player.transform.position.z, perSecond - 0.05f, perSecond + 0.05f);
		// Stealth also speeds the Animator up to 1.5.
		Assert.Equal(stealth ? 1.5f : 1f, Anim.speed);
	}

	[Fact]
	public void Steering_IgnoresTheStickWithoutAMissionOrOutsideGameplay()
	{
		Gameplay();
		// The first half second has no mission and the second runs in LEVELFAIL, so the cat never
		// moves and the joystick popup stays.
		stick.position = new Vector2(0, 1);
		Engine.Run(0.5f);
		Variables.currentMissionCount = 1;
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELFAIL);
		Engine.Run(0.5f);
		Assert.Equal(0f, player.transform.position.z);
		Assert.NotNull(GameObject.Find("JoystickPopup"));
	}

	[Fact]
	public void Attacks_OpenAKillWindowBiteOncePerIntervalAndJump()
	{
		Gameplay();
		buttons.NormalAttack();
		Assert.True(Anim.GetBool("NormalAttack"));
		// NormalAttack sets the attack flag and opens the detector's kill window at once.
		Assert.True(detector.KillIt);
		Engine.Run(0.6f);
		// A jump attack at 0.6 seconds keeps the window open at 1.2 seconds, and it closes by 1.7
		// seconds.
		buttons.JumpAttack();
		Engine.Run(0.6f);
		Assert.True(detector.KillIt);
		Engine.Run(0.5f);
		Assert.False(detector.KillIt);

		Cat.MeleeAttack();
		Assert.True(Anim.GetBool("BiteLow"));
		Anim.SetBool("BiteLow", false);
		// A second bite right after the first is ignored, and another is accepted after 0.34
		// seconds.
		Cat.MeleeAttack();
		Assert.False(Anim.GetBool("BiteLow"));
		Engine.Run(0.34f);
		Cat.MeleeAttack();
		Assert.True(Anim.GetBool("BiteLow"));

		var body = player.GetComponent<CharacterController>();
		Cat.StartCoroutine(Cat.Jump());
		Engine.Run(0.22f);
		// During the jump the controller's center is raised to 1.6 at 0.22 seconds and back at
		// 0.37 by 0.42 seconds.
		Assert.Equal(1.6f, body.center.y);
		Engine.Run(0.2f);
		Assert.Equal(0.37f, body.center.y);
	}

	[Fact]
	public void KillingPrey_CountsTheKillGrabsTheVictimAndEatsIt()
	{
		Gameplay();
		Constants.currentLevelType = Constants.LevelType.HUMAN_KILLING;
		Variables.currentMissionCount = 1;
		// Placing the prey 1.5 units ahead puts it inside the attack range, so one step after
		// NormalAttack it is killed.
		prey.transform.position = new Vector3(0, 0, 1.5f);
		buttons.NormalAttack();
		Engine.Step();
		// The kill lowers the mission count from 1 to 0, shows 0 on the HUD, untags the prey,
		// stops its AI and pulls it to z 1.
		Assert.Equal(0, Variables.currentMissionCount);
		Assert.Equal("0", GameObject.Find("Hud").GetComponent<Text>().text);
		Assert.Equal("Untagged", prey.tag);
		Assert.Same(sounds.stateSounds[(int)GameManager.SoundState.HUMANKILLSOUND], Played);
		Assert.True(prey.GetComponent<Animator>().GetBool("Death"));
		Assert.False(prey.GetComponent<RAIN.Core.AIRig>().AI.IsActive);
		Assert.Equal(1f, prey.transform.position.z, 3);
		Engine.Run(4.3f);
		Assert.Equal("Jaw", prey.transform.parent.name);
		Assert.True(detector.isStealthActive);
		// The prey is grabbed by the Jaw after 4.3 seconds and stealth is switched on, but no
		// coins are paid because stealth was off at the kill.
		Assert.Equal(0, UserPrefs.totalCoins);
		Engine.Run(1.8f);
		Assert.True(prey == null);
	}

	[Theory]
	[InlineData(Constants.LevelType.ANIMAL_KILLING, "Male", "Enemy", 3)]
	[InlineData(Constants.LevelType.ANIMAL_KILLING, "COW", "Animal", 2)]
	[InlineData(Constants.LevelType.HUMAN_KILLING, "Sparrow", "Animal", 2)]
	public void KillingPrey_CountsByLevelTypeAndTag(Constants.LevelType type, string name, string tag, int left)
	{
		// In an animal level a human named Male is not counted, a COW is counted and plays its
		// animal sound, and in a human level a Sparrow is counted, dies and becomes non-kinematic;
		// every case untags the prey.
		Gameplay(name, tag);
		if (name == "Sparrow") prey.AddComponent<BirdsController>();
		Engine.Step();
		Constants.currentLevelType = type;
		Variables.currentMissionCount = 3;
		prey.transform.position = new Vector3(0, 0, 1.5f);
		buttons.NormalAttack();
		Engine.Run(0.04f);
		Assert.Equal(left, Variables.currentMissionCount);
		Assert.Equal("Untagged", prey.tag);
		// Only the cow kill closes the kill window right away.
		Assert.Equal(name != "COW", detector.KillIt);
		if (name == "COW") Assert.Same(sounds.animalSounds[(int)Constants.Animals.COW], Played);
		if (name == "Sparrow") Assert.True(prey.GetComponent<Animator>().GetBool("IsDeath"));
		Assert.Equal(name == "Sparrow", !prey.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void KillingPrey_NeedsTheKillWindowAndGrabsPaysForAndEatsEachOfTwoVictimsInStealth()
	{
		Gameplay();
		Constants.currentLevelType = Constants.LevelType.HUMAN_KILLING;
		Variables.currentMissionCount = 2;
		prey.transform.position = new Vector3(0, 0, 1.5f);
		// The copy starts next to the first prey, so a single jump attack reaches both.
		var second = (GameObject)Object.Instantiate(prey);
		Engine.Step();
		Assert.Equal("Enemy", prey.tag);
		// Stealth is switched on before the attack, so each of the two grabbed victims pays 20
		// coins for 40 in total, saved to PlayerPrefs.
		detector.isStealthActive = true;
		buttons.JumpAttack();
		Engine.Run(4.3f);
		Assert.Equal("Jaw", prey.transform.parent.name);
		Assert.Equal("Jaw", second.transform.parent.name);
		Assert.Equal(40, UserPrefs.totalCoins);
		Assert.Equal(40, PlayerPrefs.GetInt("totalCoins"));
		Engine.Run(1.8f);
		Assert.True(prey == null && second == null);
	}

	[Fact]
	public void TakingDamage_SkidLowersHealthAndFreezesTheCat()
	{
		Gameplay();
		Variables.currentMissionCount = 1;
		// A skid takes 0.12 health, from 1 to 0.88, and freezes the cat: it has not moved after
		// 1.9 seconds and moves again by 2.1 seconds.
		Cat.SkidPlayer();
		Assert.Equal(0.88f, Health, 3);
		Assert.True(GameObject.Find("Skid") != null);
		stick.position = new Vector2(0, 1);
		Engine.Run(1.9f);
		Assert.Equal(0f, player.transform.position.z);
		Engine.Run(0.2f);
		Assert.True(player.transform.position.z > 0);

		// A car hit takes 0.15 more, from 0.88 to 0.73, and its death flag clears within 1.5
		// seconds.
		Cat.CarHit();
		Assert.True(Anim.GetBool("IsDeath"));
		Assert.Equal(0.73f, Health, 3);
		Engine.Run(1.5f);
		Assert.False(Anim.GetBool("IsDeath"));
	}

	[Fact]
	public void TakingDamage_HealthStepsDownToLevelFail()
	{
		// On level index 17 a skid only takes 0.05, so two skids leave 0.9.
		UserPrefs.currentLevel = 17;
		Gameplay();
		Cat.SkidPlayer();
		Cat.SkidPlayer();
		Assert.Equal(0.9f, Health, 3);
		UserPrefs.currentLevel = 3;
		// Back on index 3 each skid takes 0.12, so six skids two seconds apart go from 0.9 to 0.18
		// with the game still in GAMEPLAY.
		for (int hit = 0; hit < 6; hit++) { Engine.Run(2); Cat.SkidPlayer(); }
		Assert.Equal(0.18f, Health, 3);
		Assert.Equal(GameManager.GameState.GAMEPLAY, SingeltonBase<GameManager>.Instance.GetCurrentGameState());
		Engine.Run(2);
		// The seventh skid drops health to 0, switches to LEVELFAIL and shows the fail popup; a
		// car hit after that no longer sets the death flag.
		Cat.SkidPlayer();
		Assert.Equal(0f, Health);
		Assert.Equal(GameManager.GameState.LEVELFAIL, SingeltonBase<GameManager>.Instance.GetCurrentGameState());
		Assert.NotNull(GameObject.Find("LevelFail(Clone)"));
		Cat.CarHit();
		Assert.False(Anim.GetBool("IsDeath"));
	}
}
