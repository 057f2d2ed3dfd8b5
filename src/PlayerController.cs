/*
 * Drives the player character on top of the Player base class. Awake spawns the level's population
 * prefabs chosen by UserPrefs.currentLevel. Start sets tuning values and caches the health bar and
 * CharacterController, and Update steers the player through NavigatePlayer. The isBusy, isSkid,
 * isJump and isAttack flags form a small state machine: actions set them, and delayed Invoke calls
 * to SetFree, ResetSkid and ResetIdle clear them. Damage comes through SkidPlayer and CarHit,
 * which shrink the health bar's fill amount, and setHealth fails the level through GameOverManager
 * once the fill is at or below 0.2.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : Player
{
	private float speed;
	private float backSpeed;
	private float rotateSpeed;
	private bool isBusy;
    public bool isAttack;
    private bool isJump;
    private bool isRun;
	private bool isSkid;
	private GameObject Animals;
	private GameObject Humans;

    public bool IsRun
    {
        get { return isRun; }
        set { isRun = value; }
    }

    private GameObject healthBar;

	private float regenerateEnergyDelay;
	private float regenerateTimeStamp;
    private float cameraSwitchDelay;
    private float cameraSwitchTimeStamp;
    private bool hasTakenTimeStamp;
    private bool hasCameraSwitched;

	CharacterController collider;
	float originalColliderY;

	void Awake()
	{
		// Level indices 0 to 17 each load LevelPopulation/Level(n+1); for example, index 4 loads
		// Level5 plus AnimalsObjects3. Index 2 adds AnimalsObjects2, and 3 to 16 add
		// AnimalsObjects3. Any other index, negatives included, falls to the default set of six
		// PreLevelLoad prefabs.
		switch(UserPrefs.currentLevel)
		{
		case 0:
			Instantiate(Resources.Load("LevelPopulation/Level1"), Vector3.zero, Quaternion.identity);
			break;
		case 1:
			Instantiate(Resources.Load("LevelPopulation/Level2"), Vector3.zero, Quaternion.identity);
			break;
		case 2:
			Instantiate(Resources.Load("LevelPopulation/Level3"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects2"), Vector3.zero, Quaternion.identity);
			break;
		case 3:
			Instantiate(Resources.Load("LevelPopulation/Level4"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			break;
		case 4:
			Instantiate(Resources.Load("LevelPopulation/Level5"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			break;
		case 5:
			Instantiate(Resources.Load("LevelPopulation/Level6"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			break;
		case 6:
			Instantiate(Resources.Load("LevelPopulation/Level7"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			break;
		case 7:
			Instantiate(Resources.Load("LevelPopulation/Level8"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			break;
		case 8:
			Instantiate(Resources.Load("LevelPopulation/Level9"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			break;
		case 9:
			Instantiate(Resources.Load("LevelPopulation/Level10"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			break;
		case 10:
			Instantiate(Resources.Load("LevelPopulation/Level11"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			break;
		case 11:
			Instantiate(Resources.Load("LevelPopulation/Level12"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			break;
		case 12:
			Instantiate(Resources.Load("LevelPopulation/Level13"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			break;
		case 13:
			Instantiate(Resources.Load("LevelPopulation/Level14"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			break;
		case 14:
			Instantiate(Resources.Load("LevelPopulation/Level15"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			break;
		case 15:
			Instantiate(Resources.Load("LevelPopulation/Level16"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			break;
		case 16:
			Instantiate(Resources.Load("LevelPopulation/Level17"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			break;

		case 17:
			Instantiate(Resources.Load("LevelPopulation/Level18"), Vector3.zero, Quaternion.identity);
			// Needs an active object with this tag once Level18 is spawned; FindGameObjectWithTag
			// returns null when none is found, and calling SetActive on null would throw.
			GameObject.FindGameObjectWithTag("Populaiton").SetActive(false);
			break;

		default:
			Instantiate(Resources.Load("PreLevelLoad/Humans"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/Humans1"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects3"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/Humans2"), Vector3.zero, Quaternion.identity);
			Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects1"), Vector3.zero, Quaternion.identity);
			break;
		}
	}

	void ShowObjects()
	{
		Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects"), Vector3.zero, Quaternion.identity);
		Instantiate(Resources.Load("PreLevelLoad/Humans"), Vector3.zero, Quaternion.identity);
	}

	void ShowObjects2()
	{
		Instantiate(Resources.Load("PreLevelLoad/AnimalsObjects1"), Vector3.zero, Quaternion.identity);
		Instantiate(Resources.Load("PreLevelLoad/Humans1"), Vector3.zero, Quaternion.identity);
	}

	//runs once at the start
	private void Start()
	{
        SingeltonBase<GAManager>.Instance.LogDesignEvent("GamePlay:LevStart" + UserPrefs.currentLevel);

        // Looked up by name, so setHealth and CarHit depend on an active object with exactly this
        // name being in the scene when Start runs.
        healthBar = GameObject.Find("bar_HealthFill1");

		isSkid = false;
		speed = 0.06f;
		backSpeed = -0.0125f;
		rotateSpeed = 0.6f;
		
		regenerateEnergyDelay = 1.0f;
		regenerateTimeStamp = Time.time;
        cameraSwitchDelay = 15.0f;
        cameraSwitchTimeStamp = Time.time;

        InitializeJoystick();
        InitializeComponents();

		isBusy = false;
		isAttack = false;
		isJump = false;
        hasTakenTimeStamp = false;
        hasCameraSwitched = false;

		// Cached here for Jump, which moves the collider's centre, so Jump must not start before
		// Start has run.
		collider = GetComponent<CharacterController>();
		originalColliderY = collider.center.y;
	}
	
	//called every frame
	void Update()
	{
		// While not busy, movement runs only in the GAMEPLAY state. While busy, a skid blocks all
		// movement, and a jump keeps steering without checking the game state.
		if (isBusy == false)
		{
			if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
			{
				NavigatePlayer();

			}
		}
		else
		{
			if (isSkid)
				return;

			if (isJump)
				NavigatePlayer();
		}
	}

	void LateUpdate()
	{
        // Only moves the timestamp forward once per elapsed delay: with a stamp of 10.0 and a
        // delay of 1.0, the first frame after 11.0 sets the stamp to that frame's time.
        if (Time.time > regenerateEnergyDelay + regenerateTimeStamp)
        {
            regenerateTimeStamp = Time.time;
        }
	}

	public System.Collections.IEnumerator Jump()
	{
        float jumpTime = 4f;

		isJump = true;
		// SetFree also clears isAttack, and isBusy unless a skid is on, 4 s after the jump starts.
		Invoke("SetFree", jumpTime);

		// The body runs once because it clears isJump at its end: the collider centre is raised to
		// 1.6 at 0.2 s and lowered to 0.37 after 0.4 s. Update's busy-jump steering therefore
		// lasts at most that long, even if a SetFree from MeleeAttack clears isJump earlier.
		while (isJump)
		{
			yield return new WaitForSeconds(0.2f);
			collider.center = new Vector3(collider.center.x, 1.6f, collider.center.z);

			yield return new WaitForSeconds(0.2f);
			isJump = false;
		}
		collider.center = new Vector3(collider.center.x, 0.37f, collider.center.z);
	}

	private void TurnOnGravity()
	{
		playerRigidbody.useGravity = true;
	}

	private void SetFree()
	{
		// An active skid keeps the player busy, so only ResetSkid or ResetIdle can release it.
		isBusy = isSkid;
		isJump = false;
		isAttack = false;
	}

	void MoveBackCamera()
	{
		GameObject.FindWithTag("Manager").GetComponent<CameraPositionController>().ResetCamera();
	}

	public void MeleeAttack()
	{
		float attackDelayTime = 0.32f;
		// Blocks repeated attacks until SetFree clears isAttack 0.32 s later. That same SetFree
		// also clears isJump and sets isBusy to isSkid.
		if (isAttack == false)
		{
			isAttack = true;
			Attack ();
			Invoke("SetFree", attackDelayTime);
		}
	}

	public void run()
	{
		playerAnimation.RunAnimation();
	}

	public void swim()
	{
		playerAnimation.SwimAnimation();
	}

	public void walk()
	{
		playerAnimation.WalkAnimation();
	}

    public void playAttackSound()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERATTACKSOUND);
    }
	
	public void SkidPlayer()
	{
		// Health is taken only on the first hit of a skid. Further calls during the skid replay
		// the effect and each schedule another ResetSkid, so the first pending one ends the skid 2
		// s after the first call.
		if(!isSkid)
		{
			setHealth();
		}
		gameObject.GetComponent<PlayerRunningEffectController>().playSkidEffect();
		isBusy = true;
		isSkid = true;
		Invoke("ResetSkid", 2.0f);
	}

	public void CarHit()
	{
		// Ignored outside GAMEPLAY. Takes 0.15 straight off the fill without going through
		// setHealth, so this path makes no LevelFail check; Image clamps the fill at 0.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
		{
			GetComponent<Animator>().SetBool("IsDeath", true);
			GetComponent<Animator>().SetFloat("MovementFactor", 0.0f);
			gameObject.GetComponent<PlayerRunningEffectController>().playSkidEffect();
			isBusy = true;
			isSkid = true;
			healthBar.GetComponent<Image>().fillAmount -= 0.15f;
			Invoke ("ResetIdle", 1.5f);
		}
	}

	/// <summary>
	/// Ends a CarHit by clearing the death pose and both busy flags, restoring MovementFactor to
	/// the same 0.001 that ResetSkid uses.
	/// </summary>
	void ResetIdle()
	{
		GetComponent<Animator>().SetBool("IsDeath", false);
		GetComponent<Animator>().SetFloat("MovementFactor", 0.001f);
		isBusy = false;
		isSkid = false;
		gameObject.GetComponent<PlayerRunningEffectController>().stopSkidEffect();
	}

	void ResetSkid()
	{
		// Also clears the attack animator flags, so a skid that lands mid-attack leaves no attack
		// animation set.
		gameObject.GetComponent<Animator>().SetBool("IsSkid", false);
		gameObject.GetComponent<Animator>().SetBool("JumpAttack",false);
		gameObject.GetComponent<Animator>().SetBool("NormalAttack",false);
		gameObject.GetComponent<Animator>().SetFloat("MovementFactor", 0.001f);
		gameObject.GetComponent<PlayerRunningEffectController>().stopSkidEffect();
		isBusy = false;
		isSkid = false;
	}

	void ResetHit()
	{
		GetComponent<Animator>().SetBool("IsHit", false);
	}

	public void setHealth()
	{
		// Hits above 0.2 take 0.10 on level index 17 and 0.12 elsewhere; at or below 0.2 the bar
		// is emptied and the level fails. From a full bar of 1.0 at 0.12 per hit, seven hits leave
		// 0.16, so the eighth hit fails the level.
		if(healthBar.GetComponent<Image>().fillAmount > 0.2f)
		{
			GetComponent<Animator>().SetBool("IsHit", true);
			// IsHit stays set for only 0.1 s before ResetHit clears it.
			Invoke("ResetHit", 0.1f);
			if (UserPrefs.currentLevel == 17)
				healthBar.GetComponent<Image>().fillAmount -= 0.10f;
			else
				healthBar.GetComponent<Image>().fillAmount -= 0.12f;
		}
		else
		{
			healthBar.GetComponent<Image>().fillAmount = 0.0f;
			Camera.main.GetComponent<GameOverManager>().LevelFail();
		}
	}
	
	void PlayAttackSound()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERATTACKSOUND);
	}

	void PlayEatSound()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYEREATSOUND);
	}
}
