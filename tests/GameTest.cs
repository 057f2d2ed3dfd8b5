/*
 * Base class for the game's tests. The constructor clears the engine, restores every writable
 * static field in the game's assembly from a JSON snapshot taken when GameTest is first used, and
 * sends console output, and with it the stub Debug's output, to a per-test log. Dispose puts the
 * real console back. The helpers build objects as scene roots, a sound manager with blank clips,
 * colliders, and the gameplay scene inside Engine.Load. Parallel test runs are turned off because
 * all tests share these statics and the engine.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a cleared scene, the game's statics as at launch, and a fresh log.</summary>
public abstract class GameTest : System.IDisposable
{
	/// <summary>
	/// Kept so that Dispose can restore the real output after the test has written to log.
	/// </summary>
	readonly TextWriter console = System.Console.Out;
	protected readonly StringWriter log = new StringWriter();
	protected SoundManager sounds;

	// The game's statics as at launch, to restore before each test.
	static readonly Dictionary<FieldInfo, string> launch = typeof(UserPrefs).Assembly.GetTypes()
		.Where(t => !t.ContainsGenericParameters && !t.Name.StartsWith("<"))
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly && !f.Name.Contains("<"))
		.ToDictionary(f => f, f => JsonConvert.SerializeObject(f.GetValue(null)));

	protected GameTest()
	{
		Engine.Reset();
		// Each field gets a value freshly deserialized from its launch JSON, so a test never sees
		// an object that an earlier test changed.
		foreach (var saved in launch) saved.Key.SetValue(null, JsonConvert.DeserializeObject(saved.Value, saved.Key.FieldType));
		System.Console.SetOut(log);
	}

	public void Dispose() { System.Console.SetOut(console); }

	/// <summary>
	/// Parenting passes worldPositionStays false and localPosition is set afterwards, so x, y and z
	/// are in the parent's frame. For example, Jaw sits 0.6 in front of the player's origin.
	/// </summary>
	protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	protected static T Const<T>(System.Type type, string name)
	{
		// GetField returns null when no non-public static field has this name, so a wrong name
		// fails with a NullReferenceException, and a wrong T fails the cast.
		return (T)type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
	}

	/// <summary>The scene's sound manager, with its sources and a blank clip for every sound.</summary>
	protected SoundManager Sounds()
	{
		// Stored in the sounds field because Played reads from it; calling Played before Sounds
		// throws.
		sounds = Make("SoundManager").AddComponent<SoundManager>();
		sounds.BackgroundSoundSource = sounds.gameObject.AddComponent<AudioSource>();
		sounds.runSoundSource = sounds.gameObject.AddComponent<AudioSource>();
		sounds.effectsSource = sounds.gameObject.AddComponent<AudioSource>();
		sounds.runSoundSource.clip = new AudioClip();
		// Eight clips per array, named clip0 to clip7, so the name of a played clip shows its
		// index.
		AudioClip[] Clips() => Enumerable.Range(0, 8).Select(i => new AudioClip { name = "clip" + i }).ToArray();
		sounds.catSounds = Clips(); sounds.collectibleSounds = Clips(); sounds.breakableSounds = Clips();
		sounds.animalSounds = Clips(); sounds.stateSounds = Clips();
		return sounds;
	}

	protected AudioClip Played { get { return sounds.effectsSource.clip; } }

	/// <summary>
	/// Only a BoxCollider takes size, which sets all three sides. Other collider types get only
	/// isTrigger.
	/// </summary>
	protected static T Box<T>(GameObject go, float size = 1, bool trigger = false) where T : Collider, new()
	{
		var c = go.AddComponent<T>();
		c.isTrigger = trigger;
		if (c is BoxCollider b) b.size = new Vector3(size, size, size);
		return c;
	}

	protected GameObject player, prey;
	protected EasyMobileJoystick stick;
	protected NPCDetectorCougarEdition detector;
	protected TempGamePlayButtonScipt buttons;

	/// <summary>The gameplay scene's objects that the player's scripts look up, and a prey 8 ahead.</summary>
	protected void Gameplay(string preyName = "Male", string preyTag = "Enemy")
	{
		// While Engine.loading is true, AddComponent and GameObject.Wake call no Awake, so no
		// script wakes before the objects it looks up exist.
		Engine.Load(() =>
		{
			Sounds();
			Make("Main Camera", "MainCamera").AddComponent<GameOverManager>().gameObject.AddComponent<Camera>();
			var hud = Make("Hud", "Hud");
			hud.AddComponent<EventHandler>().preyCountText = hud.AddComponent<Text>();
			Make("bar_HealthFill1").AddComponent<Image>();
			stick = Make("Joystick", "Joystick").AddComponent<EasyMobileJoystick>();
			Make("JoystickPopup");
			Make("Population", "Populaiton");
			player = Make("Player", "Player");
			player.AddComponent<Animator>().stateName = "MovementBlendTree";
			player.AddComponent<Rigidbody>();
			player.AddComponent<CharacterController>();
			var effects = player.AddComponent<PlayerRunningEffectController>();
			effects.runningEffect = player.AddComponent<ParticleSystem>();
			effects.SkidEffect = Make("Skid", parent: player);
			effects.StealthEffect = Make("Stealth", parent: player);
			player.AddComponent<PlayerController>();
			// With the player at the origin, this trigger spans z 0.25 to 1.75 (centre at 1,
			// half-size 0.75). The prey's unit box at z 8 spans 7.5 to 8.5, so the two do not
			// overlap at the start.
			var detect = Make("CougarDetect", "CougarDetect", player, 0, 0.5f, 1);
			Box<BoxCollider>(detect, 1.5f, true);
			detector = detect.AddComponent<NPCDetectorCougarEdition>();
			Make("Jaw", "Jaw", player, 0, 0.5f, 0.6f);
			Make("DyingNPCPosition", parent: player, z: 1);
			buttons = Make("Buttons").AddComponent<TempGamePlayButtonScipt>();
			prey = Make(preyName, preyTag, z: 8);
			Box<BoxCollider>(prey);
			prey.AddComponent<Rigidbody>();
			prey.AddComponent<Animator>();
			prey.AddComponent<RendrerPerformanceOptimization>();
			prey.AddComponent<RAIN.Core.AIRig>();
		});
		Engine.Step();
	}

	/// <summary>
	/// Looked up by name on each read, and GameObject.Find matches only active objects, so this
	/// throws if Gameplay was not run or the bar is inactive.
	/// </summary>
	protected float Health { get { return GameObject.Find("bar_HealthFill1").GetComponent<Image>().fillAmount; } }
}
