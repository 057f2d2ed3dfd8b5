/*
 * Keeps the radar off for the first 2 s of a scene and shows tutorial hints. Level 1 shows a radar
 * hint for 2.5 s. Level 0 shows an attack hint on the first Enemy or Animal contact, then a jump
 * hint, each for 2.5 s.
 */
using UnityEngine;
using UnityEngine.UI;
public class TutorialDetector : MonoBehaviour {
	Image AttackButtonImage;
	Image JumpButtonImage;
	Text jumpText;
	Text attackText;
	int preyContacts;
	
	void Awake ()
	{
		preyContacts = 0;
		// A Radar must exist in the scene or Awake throws.
		FindObjectOfType <Radar> ().enabled = false;

		Invoke ("EnableRadar", 2.0f);	

		// The hint UI is looked up by name only on level 0, the only level where OnTriggerEnter
		// and the hint callbacks use it.
		if (UserPrefs.currentLevel == 0) {
			AttackButtonImage = GameObject.Find ("AttackNowImage").GetComponent <Image> ();
			attackText = GameObject.Find ("AttackNowText").GetComponent <Text> ();
			JumpButtonImage = GameObject.Find ("JumpNowImage").GetComponent <Image> ();
			jumpText = GameObject.Find ("JumpNowText").GetComponent <Text> ();
		}
	
	}

	void EnableRadar ()
	{
		FindObjectOfType <Radar> ().enabled = true;
		if (UserPrefs.currentLevel == 1) {
			GameObject.Find ("RadarImage").GetComponent <Image> ().enabled = true;
			GameObject.Find ("RadarText").GetComponent <Text> ().enabled = true;
			Invoke ("DisableRadarTutorial", 2.5f);	
		}
	}

	void DisableRadarTutorial ()
	{
		GameObject.Find ("RadarImage").GetComponent <Image> ().enabled = false;
		GameObject.Find ("RadarText").GetComponent <Text> ().enabled = false;
	}
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider collide)
	{
		// preyContacts keeps the hint sequence to the first Enemy or Animal contact.
		if (UserPrefs.currentLevel == 0 && preyContacts == 0) {
			if (collide.gameObject.CompareTag ("Enemy") || collide.gameObject.CompareTag ("Animal")) {
				preyContacts++;
				AttackButtonImage.enabled = true;
				attackText.enabled = true;
				Invoke ("DisableNow", 2.5f);
				
			}
			
		}	
	}
	/// <summary>
	/// Hides the attack hint, shows the jump hint and schedules DisableJump, which ends the
	/// sequence 5 s after the contact.
	/// </summary>
	void DisableNow ()
	{
		AttackButtonImage.enabled = false;
		attackText.enabled = false;
		JumpButtonImage.enabled = true;
		jumpText.enabled = true;
		
		Invoke ("DisableJump", 2.5f);
		
	}
	void DisableJump ()
	{
		JumpButtonImage.enabled = false;
		jumpText.enabled = false;
		
		
	}
}
