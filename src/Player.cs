/*
 * Drives the player cat each frame from a mobile joystick. NavigatePlayer reads the stick, picks a
 * speed tier, updates the Animator's MovementFactor, the sound volume and the running particles,
 * then moves through a CharacterController and turns the body. InitializeJoystick and
 * InitializeComponents must both run before NavigatePlayer, which uses the joystick, Animator,
 * controller and effect controller they cache. Health, animation flags and spell prefabs live in
 * helper objects created in InitializeComponents.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour
{

	[HideInInspector]
	public EasyMobileJoystick joystick;

	protected EventHandler eventHandler;

	protected CharacterController controller;
	protected GameObject playerObject;
	protected Transform playerTransform;
	protected Rigidbody playerRigidbody;
	protected PlayerAnimation playerAnimation;
	protected PlayerHealth playerHealth;
	protected PlayerPower playerPower;

    float turnSpeed = 65.0f;
    float Gravity = 200.0f;
    float moveSpeed = 10.0f;
	float swimSpeed;
	Vector3 moveDirection = Vector3.zero;
	Vector3 restrictedRotationY = Vector3.zero;
	Vector3 eulerAngles;
	bool isVerticalSwim = false;

	GameObject spellPower;

	bool isSpellCast = false;
    public bool EnableJoystick;
    public bool goUp = false;
    PlayerController control;
    NPCDetectorCougarEdition detector;
    GameObject TutorialpopUp;
    PlayerRunningEffectController runningEffectController;

    #region - Joystick related functions -
    Animator anim;
    /// <summary>
    /// Must run before Unity calls Start, which reads anim. The tutorial popup is hidden at once
    /// except on level 0, where NavigatePlayer hides it on the first stick input.
    /// </summary>
    public void InitializeJoystick()
    {
        anim = GetComponent<Animator>();
        x = y = 0;
        joystick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
        TutorialpopUp = GameObject.Find("JoystickPopup");
        if (UserPrefs.currentLevel != 0)
        {
            TutorialpopUp.SetActive(false);
        }
    }
    void Start()
    {
        anim.SetFloat("MovementFactor", 0);
    }
  float  x, y;
    #endregion

    public void InitializeComponents()
	{
        detector = GameObject.FindObjectOfType<NPCDetectorCougarEdition>();
        control = GameObject.FindObjectOfType<PlayerController>();
        playerObject = gameObject;
		playerTransform = transform;
		playerRigidbody = GetComponent<Rigidbody> ();
		playerAnimation = new PlayerAnimation (GetComponent<Animator> ());
		playerPower = new PlayerPower ();
		playerHealth = new PlayerHealth (20);
		controller = GetComponent<CharacterController> ();
		runningEffectController = GetComponent<PlayerRunningEffectController>();   
	}

	public void IntializeParamters (float speed)
	{
		swimSpeed = speed;
        // turnSpeed goes back to 65 degrees per second at full sideways stick.
        turnSpeed = 65.0f;
	}

	public void NavigatePlayer()
    {
        if (Variables.currentMissionCount == 0)
        {
            SingeltonBase<SoundManager>.Instance.stopRunSound();
        }
        // While currentMissionCount is 0 the stick is ignored, x and y stay 0, and the cat stands
        // still.
        if (Variables.currentMissionCount > 0)
        {
            x = joystick.position.x;
            y = joystick.position.y;
        }
        else
        {
            x = y = 0;
        }
        if (UserPrefs.currentLevel == 0)
        {
            if (x != 0 || y != 0)
            {
                TutorialpopUp.SetActive(false);
            }
        }
        if(y > 0)
        {
            if (anim.GetBool("IsDeath"))
            {
                anim.SetBool("IsDeath", false);
            }
            // Partial forward stick walks: y = 0.3 gives moveSpeed 5 (8.5 with stealth) and
            // MovementFactor 0.011. Any other positive y runs, e.g. 0.8 gives 9 (12.5 with
            // stealth) and MovementFactor 1; a positive y up to 0.01 also takes the run branch but
            // is not moved below.
            if (y > 0.01f && y < 0.5f)
            {
                runningEffectController.stopRunEffect();
                SingeltonBase<SoundManager>.Instance.stopRunSound();
                SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume = 0.71f;
                if(GameObject.FindGameObjectWithTag("CougarDetect").GetComponent<NPCDetectorCougarEdition>().isStealthActive)
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().speed = 1.5f;
                    moveSpeed =8.5f;
                }
                else
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().speed = 1f;
                    moveSpeed = 5f;
                }
                anim.SetFloat("MovementFactor", 0.011f);
            }
            else
            {
                if (anim.GetCurrentAnimatorStateInfo(0).IsName("MovementBlendTree"))
                {
                    SingeltonBase<SoundManager>.Instance.playRunSound();
                    SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume = 0.45f;
                }
                if (GameObject.FindGameObjectWithTag("CougarDetect").GetComponent<NPCDetectorCougarEdition>().isStealthActive)
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().speed = 1.5f;
                    moveSpeed = 12.5f;
                }
                else
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().speed = 1f;
                    moveSpeed = 9f;
                }
                anim.SetFloat("MovementFactor", 1);
            }
        }
        else if(y < 0)       
        {
            if (anim.GetBool("IsDeath"))
            {
                anim.SetBool("IsDeath", false);
            }
            // Backward movement uses a fixed moveSpeed of 1, and the negative y goes to the blend
            // tree unchanged.
            anim.SetFloat("MovementFactor", y);
            moveSpeed = 1;
            
                SingeltonBase<SoundManager>.Instance.stopRunSound();
            
            SingeltonBase<SoundManager>.Instance.BackgroundSoundSource.volume = 0.45f;
        }
        else if(y == 0)
        {
            anim.SetFloat("MovementFactor", y);
            moveSpeed = 0;
            runningEffectController.stopRunEffect();
            SingeltonBase<SoundManager>.Instance.stopRunSound();
        }
        // Only y moves the cat; x only turns it. Example: y = 0.8 at moveSpeed 9 gives 7.2 units
        // per second along the cat's facing.
        moveDirection = new Vector3(0,0,y);
        moveDirection = transform.TransformDirection(moveDirection);
        moveDirection *= moveSpeed;

        if (!anim.GetBool("JumpAttack"))
        {
            // Gravity is added as a speed of 200 × deltaTime and multiplied by deltaTime again in
            // Move, so the downward step is 200 × deltaTime² per frame, e.g. 0.08 at 50 frames per
            // second; local y is then held at 0.01 or above.
            moveDirection.y -= Gravity * Time.deltaTime;
            if(transform.localPosition.y < 0.01f)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, 0.01f, transform.localPosition.z);
            }
        }
        if (!anim.GetBool("NormalAttack") && !anim.GetBool("Attack"))
       {
            // Walking sets MovementFactor to exactly 0.011, which is not greater than 0.011, so
            // the particles only show at a full run.
            if (anim.GetFloat("MovementFactor") > 0.011f)
            {
                runningEffectController.playRunEffect();
            }
            else
            {
                runningEffectController.stopRunEffect();
            }
            // Movement and turning are skipped inside a ±0.01 dead zone and during attacks; the
            // cat turns only while moving, at x × 65 degrees per second.
            if (y > 0.01f || y < -0.01f)
            {
                controller.Move(moveDirection * Time.deltaTime);
                transform.Rotate(0, x * turnSpeed * Time.deltaTime, 0);
            }
        }
        else
        {
            runningEffectController.stopRunEffect();
        }

    }

    public void Attack()
	{
        if (!playerHealth.getDeathStatus())
        {
            // CurrentAnimationEquals reads the BiteLow bool parameter, so the bite is requested
            // only when that flag is not already set.
            if (!playerAnimation.CurrentAnimationEquals("BiteLow"))
            {
                    playerAnimation.BiteLowAnimation();
            }
        }

    }

	public void SpellAttack (int spellID)
	{
	}

	public void ReleaseSpell()
	{ 
        if (!playerHealth.getDeathStatus())
        {
            if (spellPower)
            {
                isSpellCast = false;
                spellPower.GetComponent<Spell>().throwSpell();
                // Unparenting lets the thrown spell move in world space instead of following the
                // cat.
                spellPower.transform.SetParent(null);
            }
        }
    }

	public IEnumerator SitInPosition ()
	{ 
		yield return new WaitForSeconds (0.3f);
	}

	public IEnumerator SleepInPosition ()
	{
		yield return new WaitForSeconds (0.3f);
	}

    public void GetHit(int damage,int hitTrigger)
    {
       
    }

    private void restartGamePlay()
    { 
        Application.LoadLevel("mountain_lion");
    }

    public void playAttackSound()
    { 
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERATTACKSOUND);
    }
}
