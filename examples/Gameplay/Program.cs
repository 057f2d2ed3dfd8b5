// The start: does the engine's part for the gameplay scene. It builds the objects the scripts look
// up, sets the level from the first argument, then steps frames while a scripted player waits out
// the countdown, runs at the prey, bites it and waits for the grab. All it prints is computed by the
// game's scripts through the stand-ins.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Parents without keeping world placement, then sets localPosition, so position is an offset
	/// from the parent when one is given and a world position otherwise.
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, Vector3 position = default(Vector3))
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = position;
		return go;
	}

	static void Main(string[] args)
	{
		// Set before Engine.Load so scripts woken there see it; no argument gives level 0, and a
		// non-numeric one makes int.Parse throw.
		UserPrefs.currentLevel = args.Length > 0 ? int.Parse(args[0]) : 0;
		GameObject player = null, prey = null;
		// Load runs Awake and OnEnable only after this lambda has built every object, so lookups
		// between them do not depend on build order.
		Engine.Load(() =>
		{
			var cam = Make("Main Camera", "MainCamera");
			cam.AddComponent<Camera>();
			cam.AddComponent<GameOverManager>();
			Make("Manager", "Manager").AddComponent<CameraPositionController>();
			var hud = Make("Hud", "Hud");
			// setPreyCount writes the mission count into this Text on the Hud itself, where the
			// prints below read it back.
			hud.AddComponent<EventHandler>().preyCountText = hud.AddComponent<Text>();
			Make("bar_HealthFill1").AddComponent<Image>();
			Make("Joystick", "Joystick").AddComponent<EasyMobileJoystick>();
			Make("JoystickPopup");
			Make("Population", "Populaiton");

			// SingeltonBase's FindObjectOfType picks up this instance, so sound calls use these
			// sources and clips rather than a new SoundManager with null fields.
			var sounds = Make("SoundManager").AddComponent<SoundManager>();
			sounds.BackgroundSoundSource = sounds.gameObject.AddComponent<AudioSource>();
			sounds.runSoundSource = sounds.gameObject.AddComponent<AudioSource>();
			sounds.effectsSource = sounds.gameObject.AddComponent<AudioSource>();
			sounds.runSoundSource.clip = new AudioClip { name = "run" };
			AudioClip[] Clips(int n) => Enumerable.Range(0, n).Select(i => new AudioClip { name = "clip" + i }).ToArray();
			sounds.catSounds = sounds.collectibleSounds = sounds.breakableSounds = Clips(5);
			// Six and eight clips match the values of Constants.Animals and
			// GameManager.SoundState, which the sound methods use as indexes; fewer clips would
			// throw.
			sounds.animalSounds = Clips(6);
			sounds.stateSounds = Clips(8);

			player = Make("Player", "Player");
			player.AddComponent<Animator>().stateName = "MovementBlendTree";
			player.AddComponent<Rigidbody>();
			player.AddComponent<CharacterController>().center = new Vector3(0, 0.37f, 0);
			var effects = player.AddComponent<PlayerRunningEffectController>();
			effects.runningEffect = Make("RunDust", parent: player).AddComponent<ParticleSystem>();
			effects.SkidEffect = Make("SkidEffect", parent: player);
			effects.StealthEffect = Make("StealthEffect", parent: player);
			effects.SkidEffect.SetActive(false);
			effects.StealthEffect.SetActive(false);
			player.AddComponent<PlayerController>();
			var distance = player.AddComponent<CameraDistanceController>();
			distance.lowerVal = 4;
			distance.upperVal = 6;
			// StepPhysics pairs colliders only when at least one has a Rigidbody; the prey's
			// Rigidbody lets this trigger box meet it.
			var detect = Make("CougarDetect", "CougarDetect", player, new Vector3(0, 0.5f, 1));
			var bite = detect.AddComponent<BoxCollider>();
			bite.isTrigger = true;
			bite.size = new Vector3(1, 1, 1.5f);
			detect.AddComponent<NPCDetectorCougarEdition>().Jaw = Make("Jaw", "Jaw", player, new Vector3(0, 0.5f, 0.6f)).transform;
			Make("DyingNPCPosition", parent: player, position: new Vector3(0, 0, 1));

			Make("AttackButtons").AddComponent<TempGamePlayButtonScipt>();
			var counter = Make("ChallengeCounter").AddComponent<ChallengeStartCounterScript>();
			for (int i = 0; i < 4; i++)
			{
				// i from 0 to 3 gives Count3 down to Count0; only Count3, made at i 0, starts with
				// alpha 1.
				var item = Make("Count" + (3 - i), parent: counter.gameObject);
				item.AddComponent<Animator>();
				item.AddComponent<CanvasGroup>().alpha = i == 0 ? 1 : 0;
			}

			// 8 units along z from the player, which Make left at the origin.
			prey = Make("Male", "Enemy", position: new Vector3(0, 0, 8));
			prey.AddComponent<BoxCollider>();
			prey.AddComponent<Rigidbody>();
			prey.AddComponent<Animator>();
			prey.AddComponent<RendrerPerformanceOptimization>();
		});

		// Make never adds a (Clone) suffix, so these are objects instantiated during the load.
		System.Console.WriteLine("Level index " + UserPrefs.currentLevel + " spawned: " +
			string.Join(", ", Engine.SceneObjects().Where(o => o.name.EndsWith("(Clone)")).Select(o => o.name)));
		Engine.Step();
		System.Console.WriteLine("Joystick popup shown: " + (GameObject.Find("JoystickPopup") != null));
		while (Object.FindObjectOfType<ChallengeStartCounterScript>() != null) Engine.Step();
		System.Console.WriteLine("t=" + Time.time.ToString("F2") + " challenge started: " + Constants.currentLevelType +
			", mission count " + Variables.currentMissionCount + ", Hud shows " + GameObject.Find("Hud").GetComponent<Text>().text);

		var stick = Object.FindObjectOfType<EasyMobileJoystick>();
		var animator = player.GetComponent<Animator>();
		stick.position = new Vector2(0, 1);
		// Ends when the prey compares equal to null or after 30 seconds of game time.
		for (int frame = 0; prey != null && Time.time < 30; frame++)
		{
			Engine.Step();
			// Zeroing the stick inside makes this fire once, even while the prey stays within 2.2
			// units on later frames.
			if (stick.position.y > 0 && Vector3.Distance(player.transform.position, prey.transform.position) < 2.2f)
			{
				System.Console.WriteLine("t=" + Time.time.ToString("F2") + " prey in reach: NormalAttack");
				stick.position = Vector2.zero;
				Object.FindObjectOfType<TempGamePlayButtonScipt>().NormalAttack();
				// A lower count after one more frame is reported as a kill; otherwise this attack
				// prints nothing more.
				int before = Variables.currentMissionCount;
				Engine.Step();
				if (Variables.currentMissionCount < before)
					System.Console.WriteLine("t=" + Time.time.ToString("F2") + " kill: mission count " + Variables.currentMissionCount +
						", Hud shows " + GameObject.Find("Hud").GetComponent<Text>().text + ", prey tag " + prey.tag);
			}
			// Frame 0 and every 15th after; at the default 0.02 s step and time scale 1, that is
			// every 0.3 s.
			if (frame % 15 == 0)
				System.Console.WriteLine("t=" + Time.time.ToString("F2") + " cat at " + player.transform.position + ", speed factor " +
					animator.GetFloat("MovementFactor") + ", camera distance " + Variables.cameraDistance.ToString("F2") +
					(prey != null && prey.transform.parent != null ? ", prey held by " + prey.transform.parent.name : ""));
		}
		System.Console.WriteLine("t=" + Time.time.ToString("F2") + " prey " + (prey == null ? "eaten" : "still there") + ", coins " +
			UserPrefs.totalCoins + ", health bar " + GameObject.Find("bar_HealthFill1").GetComponent<Image>().fillAmount +
			", stealth " + GameObject.FindWithTag("CougarDetect").GetComponent<NPCDetectorCougarEdition>().isStealthActive);
	}
}
