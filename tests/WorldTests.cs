/*
 * Checks world and level components outside the player: the challenge countdown, birds, the
 * companion dog, the shouting man, tutorial hints, camera distance, shadow and visibility
 * settings, and the ragdoll. Each test builds its own scene with Engine.Load and advances time
 * with Step or Run, reading timing windows from animator flags, transforms, component enabled
 * states, AI working memory and static variables. Birds() fills the shared bird and cat fields
 * used by both bird tests.
 */
using RAIN.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest
{
	[Fact]
	public void Countdown_ShowsFourItemsThenStartsTheAreaChallenge()
	{
		// Area 2 should set up a HUMAN_KILLING challenge with three prey once the countdown ends.
		Variables.areaID = 2;
		GameObject joystick = null, counter = null;
		Engine.Load(() =>
		{
			var hud = Make("Hud", "Hud");
			hud.AddComponent<EventHandler>().preyCountText = hud.AddComponent<Text>();
			joystick = Make("Joystick", "Joystick");
			counter = Make("Counter");
			counter.AddComponent<ChallengeStartCounterScript>();
			// The counter's four children are the countdown items, and each needs both an Animator
			// and a CanvasGroup.
			for (int i = 0; i < 4; i++)
			{
				Make("Item" + i, parent: counter).AddComponent<Animator>();
				counter.transform.GetChild(i).gameObject.AddComponent<CanvasGroup>();
			}
		});
		Engine.Step();
		Assert.False(joystick.activeSelf);
		Assert.True(counter.transform.GetChild(0).GetComponent<Animator>().GetBool("animate"));
		// Each item animates for 1.5 seconds, then fades to alpha 0 and hands the animate flag to
		// the next item.
		Engine.Run(1.5f);
		Assert.Equal(0f, counter.transform.GetChild(0).GetComponent<CanvasGroup>().alpha);
		Assert.True(counter.transform.GetChild(1).GetComponent<Animator>().GetBool("animate"));
		Assert.False(counter.transform.GetChild(0).GetComponent<Animator>().GetBool("animate"));
		// At 4.5 seconds the joystick is still off and no mission is set; by 6 seconds the
		// joystick is on, the mission is set and the counter is destroyed.
		Engine.Run(3f);
		Assert.False(joystick.activeSelf);
		Assert.Equal(0, Variables.currentMissionCount);
		Engine.Run(1.5f);
		Assert.True(joystick.activeSelf);
		Assert.Equal(Constants.LevelType.HUMAN_KILLING, Constants.currentLevelType);
		Assert.Equal(3, Variables.currentMissionCount);
		Assert.Equal("3", GameObject.Find("Hud").GetComponent<Text>().text);
		Assert.True(counter == null);
	}

	GameObject bird, cat;

	void Birds()
	{
		Engine.Load(() =>
		{
			bird = Make("Sparrow");
			bird.AddComponent<Animator>();
			bird.AddComponent<Rigidbody>();
			// The bird's collider is a large trigger, so the player starting 7 units away is
			// already inside it on the first step.
			Box<BoxCollider>(bird, 30, true);
			bird.AddComponent<BirdsController>();
			cat = Make("Player", "Player", x: 7);
			Box<BoxCollider>(cat);
		});
		Engine.Step();
	}

	[Fact]
	public void Birds_WalkFlyOnceThePlayerIsNearAndLeave()
	{
		Birds();
		Engine.Step();
		var anim = bird.GetComponent<Animator>();
		Assert.True(anim.GetBool("IsWalk"));
		// A walking bird heads toward negative x and keeps z at 0.
		Assert.True(bird.transform.position.x < 0);
		Assert.Equal(0f, bird.transform.position.z, 3);
		// Moving the player to 3 units from the bird makes it fly and turn kinematic.
		cat.transform.position = bird.transform.position + new Vector3(0, 0, 3);
		Engine.Step();
		Assert.True(anim.GetBool("IsFly"));
		Assert.True(bird.GetComponent<Rigidbody>().isKinematic);
		cat.transform.position = new Vector3(0, 0, 100);
		// The bird keeps flying and is above y 3.5 after 14.1 seconds, then is destroyed within 2
		// more seconds.
		Engine.Run(14.1f);
		Assert.True(anim.GetBool("IsFly"));
		Assert.True(bird.transform.position.y > 3.5f);
		Engine.Run(2f);
		Assert.True(bird == null);
	}

	[Fact]
	public void Birds_AWalkingBirdThatLosesThePlayerIdlesAndADeadOneFalls()
	{
		Birds();
		// Moving the player far away before the bird reacts leaves it idle instead of walking.
		cat.transform.position = new Vector3(0, 0, 100);
		Engine.Step();
		var anim = bird.GetComponent<Animator>();
		Assert.True(anim.GetBool("IsIdle"));
		bird.GetComponent<Rigidbody>().isKinematic = true;
		// SetDeath clears idle, sets the death flag and turns physics back on, even though the
		// bird was kinematic.
		bird.GetComponent<BirdsController>().SetDeath();
		Engine.Step();
		Assert.True(anim.GetBool("IsDeath"));
		Assert.False(anim.GetBool("IsIdle"));
		Assert.False(bird.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void Companion_BitesAnEnemyInRangeAndGivesUpWhenThePlayerLeaves()
	{
		DetectEnemy companion = null;
		GameObject enemy = null, man = null;
		Engine.Load(() =>
		{
			Make("PointA");
			companion = Make("Dog").AddComponent<DetectEnemy>();
			// The settings are written into the AI rig's working memory, so the checks below read
			// Speed 3 and the PointA target from there.
			companion.MoveSpeed = 3;
			companion.PointA = true;
			companion.AttackAmmount = 40;
			companion.AttackDelay = 0.5f;
			Make("Brain", parent: companion.gameObject).AddComponent<AIRig>();
			enemy = Make("Male", "Enemy", z: 1);
			Box<BoxCollider>(enemy);
			enemy.AddComponent<EnemyHealth>();
			man = Make("Player", "Player", z: 20);
			Box<BoxCollider>(man);
		});
		Engine.Step();
		// With the player 20 units away the dog does not bite.
		var memory = companion.PatnerAi.AI.WorkingMemory;
		Assert.False(memory.GetItem<bool>("Bite"));
		// Bringing the player to 5 units sets the enemy as the attack target and turns on Bite.
		man.transform.position = new Vector3(0, 0, 5);
		Engine.Step();
		Assert.Equal(3, memory.GetItem<int>("Speed"));
		Assert.Equal("PointA", memory.GetItem<GameObject>("TargetPoint").name);
		Assert.Same(enemy, memory.GetItem<GameObject>("Attack"));
		Assert.True(memory.GetItem<bool>("Bite"));
		Engine.Run(0.5f);
		// One bite of 40 after the 0.5 second delay leaves 60 health, and the enemy is destroyed
		// within 1.1 seconds more.
		Assert.Equal(60, enemy.GetComponent<EnemyHealth>().health);
		Engine.Run(1.1f);
		Assert.True(enemy == null);

		enemy = Make("Male", "Enemy", z: 1);
		Box<BoxCollider>(enemy);
		enemy.AddComponent<EnemyHealth>();
		Engine.Step();
		// With the player 9 units away the dog drops the attack target and stops biting.
		man.transform.position = new Vector3(0, 0, 9);
		Engine.Step();
		Assert.Null(memory.GetItem<GameObject>("Attack"));
		Assert.False(memory.GetItem<bool>("Bite"));
		Engine.Run(0.5f);
		man.transform.position = new Vector3(0, 0, 5);
		// Even after the player returns to 5 units, no bite lands within 0.6 seconds, so the enemy
		// keeps 60 health.
		Engine.Run(0.6f);
		Assert.Equal(60, enemy.GetComponent<EnemyHealth>().health);
		// FollowPoint points both the Player and NearPlayer memory items at PointA.
		companion.FollowPoint();
		Assert.Equal("PointA", memory.GetItem<GameObject>("Player").name);
		Assert.Equal("PointA", memory.GetItem<GameObject>("NearPlayer").name);
	}

	[Fact]
	public void ShoutingMan_ShoutsAndTurnsTowardThePlayer()
	{
		GameObject man = null;
		Engine.Load(() =>
		{
			man = Make("Man");
			man.AddComponent<Animator>();
			man.AddComponent<RendrerPerformanceOptimization>();
			var ear = Make("Ear", parent: man);
			// The ear trigger is large enough to hold the player 4 units along x.
			Box<BoxCollider>(ear, 10, true);
			ear.AddComponent<ShoutingMan>();
			var body = Make("Player", "Player", x: 4);
			Box<BoxCollider>(body);
			body.AddComponent<Rigidbody>();
		});
		Engine.Run(0.04f);
		Assert.True(man.GetComponent<Animator>().GetBool("ShoutNow"));
		// The man shouts and turns to yaw 90, which faces positive x where the player stands.
		Assert.Equal(90f, man.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void Tutorial_TurnsTheRadarOffAndShowsTheAttackThenJumpHint()
	{
		Radar radar = null;
		Engine.Load(() =>
		{
			radar = Make("Radar").AddComponent<Radar>();
			foreach (string name in new[] { "AttackNow", "JumpNow" })
			{
				Make(name + "Image").AddComponent<Image>().enabled = false;
				Make(name + "Text").AddComponent<Text>().enabled = false;
			}
			var detector = Make("Detector");
			Box<BoxCollider>(detector, 1, true);
			detector.AddComponent<TutorialDetector>();
			Box<BoxCollider>(Make("Deer", "Animal")).gameObject.AddComponent<Rigidbody>();
		});
		// The radar is already off right after load, before any step.
		Assert.False(radar.enabled);
		Engine.Step();
		// An Animal-tagged body inside the detector's trigger shows the attack hint on the first
		// step.
		Assert.True(GameObject.Find("AttackNowImage").GetComponent<Image>().enabled);
		Assert.True(GameObject.Find("AttackNowText").GetComponent<Text>().enabled);
		Engine.Run(2f);
		// The radar comes back on after 2 seconds, the attack hint gives way to the jump hint by
		// 2.5 seconds, and the jump hint is hidden by 5 seconds.
		Assert.True(radar.enabled);
		Engine.Run(0.5f);
		Assert.False(GameObject.Find("AttackNowImage").GetComponent<Image>().enabled);
		Assert.True(GameObject.Find("JumpNowText").GetComponent<Text>().enabled);
		Engine.Run(2.5f);
		Assert.False(GameObject.Find("JumpNowImage").GetComponent<Image>().enabled);
	}

	[Fact]
	public void Tutorial_ShowsTheRadarHintOnTheSecondLevel()
	{
		// Level index 1 shows the radar hint after about 2 seconds and hides it again within the
		// next 2.5 seconds.
		UserPrefs.currentLevel = 1;
		Engine.Load(() =>
		{
			Make("Radar").AddComponent<Radar>();
			Make("RadarImage").AddComponent<Image>().enabled = false;
			Make("RadarText").AddComponent<Text>().enabled = false;
			Make("Detector").AddComponent<TutorialDetector>();
		});
		Engine.Run(2.02f);
		Assert.True(GameObject.Find("RadarImage").GetComponent<Image>().enabled);
		Engine.Run(2.5f);
		Assert.False(GameObject.Find("RadarText").GetComponent<Text>().enabled);
	}

	[Fact]
	public void Tutorial_CancelResumesTheGameAndShowsTheQuestCallout()
	{
		GameObject tutorial = null, callout = null;
		Engine.Load(() =>
		{
			tutorial = Make("Tutorial", "Tutorial");
			tutorial.AddComponent<PauseResume>();
			callout = Make("Callout");
			callout.SetActive(false);
			var quest = Make("Quest");
			quest.AddComponent<QuestPanelCalloutController>().callout = callout;
			Make("Okay", parent: tutorial).AddComponent<CancelTutorial>();
		});
		Engine.Step();
		// The game is paused and put in LEVELFAIL first so the click has to restore both the time
		// scale and GAMEPLAY.
		Time.timeScale = 0;
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELFAIL);
		// Okay resumes time, returns to GAMEPLAY, shows the quest callout, destroys the tutorial
		// and logs the analytics event.
		GameObject.Find("Okay").SendMessage("OnClick");
		Engine.Step();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GameManager.GameState.GAMEPLAY, SingeltonBase<GameManager>.Instance.GetCurrentGameState());
		Assert.True(callout.activeSelf);
		Assert.True(tutorial == null);
		Assert.Contains("Analytics: Tutorial:Controls:Okay", log.ToString());
	}

	[Fact]
	public void Camera_DistanceFollowsMovementAndTheCameraKeepsIt()
	{
		Animator anim = null;
		Engine.Load(() =>
		{
			Make("Main Camera", "MainCamera").AddComponent<Camera>();
			Make("Manager", "Manager").AddComponent<CameraPositionController>();
			var body = Make("Player", "Player", x: 1);
			body.transform.eulerAngles = new Vector3(0, 90, 0);
			anim = body.AddComponent<Animator>();
			var distance = body.AddComponent<CameraDistanceController>();
			distance.lowerVal = 3;
			distance.upperVal = 5;
		});
		// The player's MovementFactor drives the camera distance between lowerVal 3 and upperVal
		// 5.
		anim.SetFloat("MovementFactor", 1);
		Engine.Run(0.5f);
		// Full movement moves the distance toward 5, reaching 4.5 after 0.5 seconds and 5 after
		// 1.5 seconds; no movement brings it back to 3 within 3 seconds.
		Assert.Equal(4.5f, Variables.cameraDistance, 2);
		Engine.Run(1f);
		Assert.Equal(5f, Variables.cameraDistance, 1);
		anim.SetFloat("MovementFactor", 0);
		Engine.Run(3f);
		Assert.Equal(3f, Variables.cameraDistance, 1);
		Transform eye = Camera.main.transform;
		// The camera stays behind the player along its facing: with yaw 90 and the player at x 1
		// the camera sits at x 1 minus the distance.
		Assert.Equal(1f - Variables.cameraDistance, eye.position.x, 3);
		Assert.Equal(0f, eye.position.z, 3);
		Assert.Equal(90f, eye.eulerAngles.y, 2);
	}

	[Fact]
	public void Rendering_ShadowsFollowTheDeviceAndRenderersFollowVisibility()
	{
		ShadowsPerDevice shadows = null;
		GameObject box = null;
		// StaticVariables is loaded and stepped first so the memory size is set before
		// ShadowsPerDevice starts.
		Engine.Load(() => Make("Device").AddComponent<StaticVariables>());
		Engine.Step();
		Engine.Load(() =>
		{
			box = Make("Box");
			shadows = box.AddComponent<ShadowsPerDevice>();
			shadows.ObjectsCastingShadows = new[] { box.AddComponent<MeshRenderer>() };
			shadows.ObjectsReciveingShadows = shadows.ObjectsCastingShadows;
			shadows.Lights = new[] { box.AddComponent<Light>() };
			box.AddComponent<Animator>();
			box.AddComponent<RendrerPerformanceOptimization>();
		});
		// With at least 1000 of memory the light gets hard shadows and the renderer receives
		// shadows.
		Assert.True(StaticVariables.SystemMemorySize >= 1000);
		Assert.Equal(LightShadows.Hard, shadows.Lights[0].shadows);
		Assert.True(shadows.ObjectsReciveingShadows[0].receiveShadows);

		// Becoming invisible turns off both the renderer and the Animator, and becoming visible
		// turns both back on.
		box.SendMessage("OnBecameInvisible");
		Assert.False(box.GetComponent<MeshRenderer>().enabled);
		Assert.False(box.GetComponent<Animator>().enabled);
		box.SendMessage("OnBecameVisible");
		Assert.True(box.GetComponent<MeshRenderer>().enabled);
		Assert.True(box.GetComponent<Animator>().enabled);

		// Dropping the memory size to 512 before cloning makes the clone start with shadow casting
		// off and no light shadows.
		StaticVariables.SystemMemorySize = 512;
		box = (GameObject)Object.Instantiate(box);
		Assert.Equal(UnityEngine.Rendering.ShadowCastingMode.Off, box.GetComponent<MeshRenderer>().shadowCastingMode);
		Assert.Equal(LightShadows.None, box.GetComponent<Light>().shadows);
	}

	[Fact]
	public void Ragdoll_StaysKinematicUntilSpaceThenFallsToPhysics()
	{
		GameObject body = null;
		Engine.Load(() =>
		{
			body = Make("Ragdoll");
			body.AddComponent<Animator>();
			body.AddComponent<RagdollScript>();
			Make("Arm", parent: body).AddComponent<Rigidbody>();
			Make("Leg", parent: body).AddComponent<Rigidbody>();
		});
		Engine.Step();
		// All child rigidbodies stay kinematic after the first step, so the Animator drives the
		// body.
		Assert.All(body.GetComponentsInChildren<Rigidbody>(false), rb => Assert.True(rb.isKinematic));
		// Pressing Space turns every child rigidbody non-kinematic and disables the Animator,
		// handing the body to physics.
		Engine.Press(KeyCode.Space);
		Engine.Step();
		Assert.All(body.GetComponentsInChildren<Rigidbody>(false), rb => Assert.False(rb.isKinematic));
		Assert.False(body.GetComponent<Animator>().enabled);
	}
}
