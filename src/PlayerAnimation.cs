/*
 * Wraps an Animator and turns named bool parameters on or off, leaving the Animator's transitions
 * to decide what plays. Run and Walk set their own flag and clear the other movement, bite, hit
 * and swim flags, so only one locomotion state is requested at a time. The bite, hit, jump and
 * death methods only set their flag and never clear it.
 */
using UnityEngine;

public class PlayerAnimation
{
    private Animator playerAnim;

    public PlayerAnimation(Animator animator)
    {
        playerAnim = animator;
    }

    /// <summary>
    /// This checks a bool parameter, not the Animator's current state.
    /// </summary>
    public bool CurrentAnimationEquals(string animationState)
    { 
        return playerAnim.GetBool (animationState);
    }

    public float CurrentAnimationBlendEquals(string animationState)
    {
        return playerAnim.GetFloat(animationState);
    }

    public void JumpAnimation()
    { 
        playerAnim.SetBool ("Jump", true);
    }

    public void RunAnimation()
    {
        playerAnim.SetBool ("Walk", false); 
		playerAnim.SetBool ("Run", true);
        playerAnim.SetBool("GetHit", false);
        playerAnim.SetBool("BiteHigh", false);
        playerAnim.SetBool("BiteLow", false);
        playerAnim.SetBool("death", false);
		playerAnim.SetBool ("Swim",false);
    }
    
    public void WalkAnimation()
    {
        playerAnim.SetBool("Walk", true);
        playerAnim.SetBool("Run", false);
        playerAnim.SetBool("GetHit", false);
        playerAnim.SetBool("BiteHigh", false);
        playerAnim.SetBool("BiteLow", false);
        playerAnim.SetBool("death", false);
        playerAnim.SetBool("Swim",false);
    }
     
	public void SwimAnimation()
    {
        playerAnim.SetBool("death", false);
        playerAnim.SetBool("Swim", true);
	}

    public void BiteHighAnimation()
    {
        playerAnim.SetBool("BiteHigh", true);
    }

    public void BiteLowAnimation()
    {
        playerAnim.SetBool("BiteLow", true);
    }

    public void GetHitAnimation()
    {
        playerAnim.SetBool("GetHit", true); 
    }
	
	public void DeathAnimation()
    { 
        playerAnim.SetBool("Death",true);		
    }
}
