/*
 * Switches the player's visual effects: particle emission for running, and whole objects for skid
 * and stealth; all three references are set in the Inspector.
 */
using UnityEngine;

public class PlayerRunningEffectController : MonoBehaviour
{
    public ParticleSystem runningEffect;
    public GameObject SkidEffect;
    public GameObject StealthEffect;

    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void playRunEffect()
    {
        runningEffect.enableEmission = true;
    }
    public void stopRunEffect()
    {
        // Clearing first removes particles already emitted, so the trail vanishes at once instead
        // of fading.
        runningEffect.Clear();
        runningEffect.enableEmission = false;
    }

    public void playSkidEffect()
    {
        SkidEffect.SetActive(true);
    }
    public void stopSkidEffect()
    {
        SkidEffect.SetActive(false);
    }

    public void playStealthEffect()
    {
        StealthEffect.SetActive(true);
    }
    public void stopStealthEffect()
    {
        StealthEffect.SetActive(false);
    }


}
