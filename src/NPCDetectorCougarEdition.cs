/*
 * Runs the kill sequence for prey that stays inside this trigger while KillIt is true.
 * OnTriggerStay starts the attack and death reactions, counts mission progress in
 * SharedCodeAnimalHuman and retags the victim Untagged so later frames skip it. Timed steps then
 * carry the body. GetTarget at 3.5 s may parent it to the Jaw-tagged object,
 * DisappearEnemyOrAnimal at 4.25 s calls GrabObject to pose it, and SetFree destroys it 1.5 s
 * after a grab. GrabObject also opens a 10 s stealth window, and a grab inside that window pays 20
 * coins.
 */
using UnityEngine;
using System.Collections;
using RAIN.Core;

public class NPCDetectorCougarEdition : MonoBehaviour
{
		/// <summary>
		/// Set from code, not the inspector; TempGamePlayButtonScipt turns it on for 1 s on each
		/// attack button press.
		/// </summary>
		[HideInInspector]
		public bool KillIt;
		private Animator PlayerAnim;
		public Transform Jaw;
		private Transform DyingNPCPosition;
		private Collider col;
		public bool isStealthActive;

		private void Awake ()
		{
				// Awake needs a parent transform. ShortAttack, LongAttack and
				// SharedCodeAnimalHuman drive this parent's Animator, not the one found by the
				// Player tag.
				PlayerAnim = transform.parent.GetComponent <Animator> ();
				// Found once by name, so an object called DyingNPCPosition must exist when Awake
				// runs.
				DyingNPCPosition = GameObject.Find ("DyingNPCPosition").transform;
				isStealthActive = false;
				
		}

		// Update is called once per frame
		private void Update ()
		{
				
				
				
		}

		/// <summary>
		/// Called by Invoke from OnTriggerStay and directly from GrabObject, and always acts on
		/// whatever col holds at that moment.
		/// </summary>
		private void GetTarget ()
		{
				if (col == null)
						return;

				// Every target is made kinematic, even one that isn't parented below.
				col.gameObject.GetComponent <Rigidbody> ().isKinematic = true;
				// COW is not in this list, so a cow is never parented here.
				if (col.gameObject.name.Equals ("Duck")
						|| col.gameObject.name.Equals ("Eagle")
						|| col.gameObject.name.Equals ("Sparrow")
						|| col.gameObject.name.Contains ("CHICKEN")
						|| col.gameObject.name.Contains ("Male")			
						|| col.gameObject.name.Contains ("Female")
						|| col.gameObject.name.Equals ("PetCat")
						|| col.gameObject.name.Equals ("cu_cat")
						|| col.gameObject.name.Equals ("ArmyMan")
						|| col.gameObject.name.Equals ("Deer")
						|| col.gameObject.name.Equals ("SHEEP")
						|| col.gameObject.name.Equals ("GOAT")) {
						if (Vector3.Distance(col.gameObject.transform.position , GameObject.FindGameObjectWithTag ("Player").transform.position ) < 2f)
						{
								// Parenting needs fewer than two children already on the Jaw and a
								// mission count at or below zero. With a count of 1, the kill's
								// own decrement in SharedCodeAnimalHuman reaches 0 before this 3.5
								// s callback, so that kill can be carried.
								if (GameObject.FindGameObjectWithTag ("Jaw").transform.childCount < 2 && Variables.currentMissionCount <= 0) {
										col.gameObject.transform.parent = GameObject.FindGameObjectWithTag ("Jaw").transform;
								
								}
						}
				}
		}
		
		private void OnTriggerStay (Collider collide)
		{
				// Both branches rely on SharedCodeAnimalHuman retagging the victim Untagged. After
				// the first matching frame neither tag test passes again, and within this call the
				// Animal test fails for an Enemy already handled.
				if (collide.CompareTag ("Enemy") && KillIt) {
						//play attact animation here 
						if (!GameObject.FindGameObjectWithTag ("Player").GetComponent <Animator> ().GetBool ("Attack")) {

								// The player's attack starts only while its Attack bool is false,
								// so an attack already running isn't restarted.
								GameObject.FindGameObjectWithTag ("Player").GetComponent <PlayerController> ().Attack ();
								GameObject.FindGameObjectWithTag ("Player").GetComponent <Animator> ().SetFloat ("MovementFactor", 0);
								GameObject.FindGameObjectWithTag ("Player").GetComponent <Animator> ().SetBool ("IsShortAttack", true);

						}			
						// col is a single shared slot: a later hit replaces the victim that the
						// pending GetTarget acts on; the grab and SetFree take their own victim.
						col = collide;
						Invoke ("GetTarget", 3.5f);
						SharedCodeAnimalHuman (collide);
						// Only one sound state is set, and a name matching none of the three
						// leaves it unchanged.
						if (collide.gameObject.name.Contains ("Female")) {
								SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.FEMALEDEATHSOUND);
						} else if (collide.gameObject.name.Contains ("Male")) {
								SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.HUMANKILLSOUND);
						} else if (collide.gameObject.name.Contains ("ArmyMan")) {
								SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.ARMYMANKILLSOUND);
						}
			
			
						

						// Only non-trigger box colliders are reshaped; the victim's trigger
						// colliders keep their size.
						BoxCollider[] boxColliders = collide.GetComponents<BoxCollider> ();
						for (int i = 0; i < boxColliders.Length; i++) {
								if (!boxColliders [i].isTrigger) {
										boxColliders [i].center = new Vector3 (0.01932714f, 0.1695936f, 0.1765169f);
										boxColliders [i].size = new Vector3 (0.3480337f, 0.1980515f, 1.063581f);
								}
						}
						StartCoroutine (AssignRotation (collide));
						// The victim must carry RendrerPerformanceOptimization and a Rigidbody, or
						// these calls throw.
						collide.GetComponent <RendrerPerformanceOptimization> ().enabled = false;
						collide.GetComponent <Rigidbody> ().isKinematic = true;
						StartCoroutine (DisappearEnemyOrAnimal (collide));
			
				}
		
				if (collide.CompareTag ("Animal") && KillIt) {
			
						// Large animals end the kill window at once and are grabbed in this same
						// call, without the delay enemies get.
						if (collide.gameObject.name.Equals ("COW") || collide.gameObject.name.Equals ("SHEEP") || collide.gameObject.name.Equals ("GOAT")) {
								col = collide;
								KillIt = false;
								collide.gameObject.GetComponent <Animator> ().SetBool ("Death", true);
								collide.gameObject.GetComponent <Rigidbody> ().isKinematic = true;
								collide.gameObject.GetComponentInChildren <AIRig> ().enabled = false;
								AnimalBlood (collide);
								GrabObject (collide);
				
						} 
						// Birds die through BirdsController and are grabbed only by
						// DisappearEnemyOrAnimal at 4.25 s.
						if (collide.gameObject.name.Equals ("Duck")
								|| collide.gameObject.name.Equals ("Eagle")
								|| collide.gameObject.name.Equals ("Sparrow"))
								{
										col = collide;
										collide.gameObject.GetComponent <BirdsController> ().SetDeath ();
								}
			
						PlayAnimalDeathSound (collide);
						SharedCodeAnimalHuman (collide);
			
						// For COW, SHEEP and GOAT this is a second grab. SetFree has destroyed the
						// victim by 1.7 s, and Unity's == treats a destroyed Collider as null, so
						// GrabObject returns at its first check.
						StartCoroutine (DisappearEnemyOrAnimal (collide));
						StartCoroutine (AnimalBlood (collide));
				}
		}

		/// <summary>
		/// After 1.1 s, leaves a blood splat 0.2 units ahead of the victim. For Duck, Eagle,
		/// Sparrow, COW and Deer the splat is removed 1.5 s later; for other names it stays.
		/// </summary>
		private IEnumerator AnimalBlood (Collider collide)
		{
				yield return new WaitForSeconds (1.1f);
				GameObject bloodUponDeath = (GameObject)Instantiate (Resources.Load ("Effects/BloodSplat"), collide.transform.position + collide.transform.forward * 0.2f, Quaternion.identity);
				//if some birds like eagle ,sparrow or ducks are killed ,destroy the blood object
				if (collide.gameObject.name.Equals ("Duck")
						|| collide.gameObject.name.Equals ("Eagle")
						|| collide.gameObject.name.Equals ("Sparrow")
						|| collide.gameObject.name.Equals ("COW")
						|| collide.gameObject.name.Equals ("Deer")) {
						Destroy (bloodUponDeath, 1.5f);
				}
		}

		/// <summary>
		/// At 0.1 s, sets the victim's local pitch to 354 degrees and keeps yaw and roll. At 0.9 s
		/// in all, spawns a blood splat 0.4 units ahead.
		/// </summary>
		private IEnumerator AssignRotation (Collider collide)
		{
				yield return new WaitForSeconds (0.1f);
				collide.transform.localEulerAngles = new Vector3 (354, collide.transform.localEulerAngles.y, collide.transform.localEulerAngles.z);
				yield return new WaitForSeconds (0.8f);
				Instantiate (Resources.Load ("Effects/BloodSplat"), collide.transform.position + collide.transform.forward * 0.4f, Quaternion.identity);
		
		}

		/// <summary>
		/// Invoked 10 s after GrabObject opens a stealth window.
		/// </summary>
		private void ResetStealthAttack ()
		{
				isStealthActive = false;
				GameObject.FindGameObjectWithTag ("Player").gameObject.GetComponent <PlayerRunningEffectController> ().stopStealthEffect ();
		}
		/// <summary>
		/// Most steps read col, not collide. DisappearEnemyOrAnimal sets col first, and the direct
		/// call from OnTriggerStay follows its own col assignment.
		/// </summary>
		private void GrabObject (Collider collide)
		{
				if (col == null)
						return;
				GetTarget ();
				// Example: a grab at 4.25 s opens the window until 14.25 s. A grab at 9 s finds it
				// active and adds 20 coins, and it doesn't extend the window.
				if (!isStealthActive) {
						isStealthActive = true;
						GameObject.FindGameObjectWithTag ("Player").gameObject.GetComponent <PlayerRunningEffectController> ().playStealthEffect ();
						Invoke ("ResetStealthAttack", 10f);
				} else 
				
				if (isStealthActive) {
						//Stealth attact 
						UserPrefs.totalCoins += 20;
						UserPrefs.Save ();
				}
		
				// A victim that is still unparented gets one more GetTarget try and no pose. The
				// named poses apply only once it has a parent.
				if (col.gameObject.transform.parent == null) {
						GetTarget ();
				} else if (col.gameObject.name.Contains ("Male") || col.gameObject.name.Contains ("Female")) {
						col.gameObject.GetComponent <Animator> ().SetBool ("IsAttached", true);
						col.gameObject.GetComponent <Animator> ().SetBool ("Death", false);
						// Local position and rotation are relative to the new parent, normally the
						// Jaw.
						col.gameObject.transform.localPosition = new Vector3 (-0.012f, -0.898f, 0.541f);
						col.gameObject.transform.localRotation = Quaternion.Euler (273.2199f, 160.0522f, 187.8229f);
				} else if (collide.gameObject.name.Equals ("Duck")
						|| collide.gameObject.name.Equals ("Eagle")
						|| collide.gameObject.name.Equals ("Sparrow")
						|| collide.gameObject.name.Contains ("CHICKEN")) {
						col.gameObject.GetComponent <Animator> ().SetBool ("IsAttached", true);
						col.gameObject.GetComponent <Animator> ().SetBool ("Death", false);
						col.gameObject.transform.localPosition = new Vector3 (-0.012f, -0.898f, 0.541f);
						col.gameObject.transform.localRotation = Quaternion.Euler (296.925f, 160.0516f, 187.8219f);
				} else if (collide.gameObject.name.Equals ("ArmyMan")) {
						collide.gameObject.GetComponent <Animator> ().SetBool ("IsAttached", true);
						collide.gameObject.GetComponent <Rigidbody> ().isKinematic = true;
						collide.gameObject.transform.localPosition = new Vector3 (-0.012f, -0.898f, 0.541f);
						collide.gameObject.transform.localRotation = Quaternion.Euler (85.37462f, 130.9958f, 323.8658f);
				}
				StartCoroutine (SetFree (col));	
		}

		/// <summary>
		/// Clears col only if it still points to this victim, so a newer target stored there is
		/// kept.
		/// </summary>
		private IEnumerator SetFree (Collider victim)
		{
				yield return new WaitForSeconds (1.5f);
				if (victim != null) {
						Destroy (victim.gameObject, 0.2f);
						if (col == victim)
								col = null;
				}
		}

		/// <summary>
		/// Restores col to this victim because another hit may have replaced it during the 4.25 s
		/// wait.
		/// </summary>
		private IEnumerator DisappearEnemyOrAnimal (Collider collide)
		{
				yield return new WaitForSeconds (4.25f);
				col = collide;
				GrabObject (collide);
		
		}

		/// <summary>
		/// Invoked 0.3 s after a kill from SharedCodeAnimalHuman.
		/// </summary>
		private void ShortAttack ()
		{
				PlayerAnim.SetBool ("IsShortAttack", true);
		}

		private void LongAttack ()
		{
				PlayerAnim.SetBool ("IsLongAttack", true);
		}

		private void SharedCodeAnimalHuman (Collider collide)
		{
				// The count drops for animals on ANIMAL_KILLING levels and for both tags on
				// HUMAN_KILLING levels. An Enemy on an ANIMAL_KILLING level isn't counted.
				if (Constants.currentLevelType.Equals (Constants.LevelType.ANIMAL_KILLING) && collide.tag.Equals ("Animal")) {
						Variables.currentMissionCount--;
				} else if (Constants.currentLevelType.Equals (Constants.LevelType.HUMAN_KILLING) && collide.tag.Equals ("Enemy")) {
						Variables.currentMissionCount--;
				} else if (Constants.currentLevelType.Equals (Constants.LevelType.HUMAN_KILLING) && collide.tag.Equals ("Animal")) {
						Variables.currentMissionCount--;
				}
				GameObject.FindGameObjectWithTag ("Hud").GetComponent <EventHandler> ().setPreyCount ();

				// The effect spawns 0.5 units above the victim before the victim is moved below.
				Vector3 pos = new Vector3 (collide.transform.position.x, collide.transform.position.y + 0.5f, collide.transform.position.z);
				Instantiate (Resources.Load ("Effects/AttackEffect"), pos, Quaternion.identity);
				if (collide.gameObject.name.Equals ("Duck")
						|| collide.gameObject.name.Equals ("Eagle")
						|| collide.gameObject.name.Equals ("Sparrow")) {
						Invoke ("ShortAttack", 0.3f);
				} else {
						Invoke ("LongAttack", 0.3f);
				}
				if (PlayerAnim.GetBool ("JumpAttack")) {
						PlayerAnim.SetBool ("Attack", true);
						
				}
				if (PlayerAnim.GetBool ("NormalAttack")) {
						PlayerAnim.SetBool ("Attack", true);
				}
				// The victim takes DyingNPCPosition's x and z but keeps its own height.
				collide.transform.position = new Vector3 (DyingNPCPosition.position.x, collide.transform.position.y, DyingNPCPosition.transform.position.z);
				if (collide.GetComponentInChildren <AIRig> ()) {
						collide.GetComponentInChildren <AIRig> ().AI.IsActive = false;
				}
				if (collide.gameObject.name.Equals ("ArmyMan")) {
						collide.gameObject.GetComponentInChildren <ShooterController> ().ShooterDead ();
						collide.gameObject.GetComponentInChildren <ShooterController> ().enabled = false;
				}
				//if human manekin
				if (collide.GetComponent <Animator> ()) {
						collide.GetComponent <Animator> ().SetBool ("Death", true);
				}
				if (collide.gameObject.tag.Equals ("Animal")) {
						collide.gameObject.GetComponent <Rigidbody> ().isKinematic = true;
				}
				// This must stay last: the tag tests above read the old tag, and OnTriggerStay
				// uses the new one to ignore this victim on later frames.
				collide.gameObject.tag = "Untagged";
		}

		/// <summary>
		/// Plays at most one sound, for the first name that matches. Duck and Sparrow match none
		/// and play nothing.
		/// </summary>
		private void PlayAnimalDeathSound (Collider collide)
		{
				if (collide.name.Contains ("SHEEP")) {
						SingeltonBase<SoundManager>.Instance.playAnimalSound (Constants.Animals.SHEEP);
				} else if (collide.name.Contains ("COW")) {
						SingeltonBase<SoundManager>.Instance.playAnimalSound (Constants.Animals.COW);
				} else if (collide.name.Contains ("CHICKEN")) {
						SingeltonBase<SoundManager>.Instance.playAnimalSound (Constants.Animals.CHICKEN);
				} else if (collide.name.Contains ("GOAT")) {
						SingeltonBase<SoundManager>.Instance.playAnimalSound (Constants.Animals.GOAT);
				} else if (collide.name.Contains ("Deer")) {
						SingeltonBase<SoundManager>.Instance.playAnimalSound (Constants.Animals.DEER);
				} else if (collide.name.Contains ("Eagle")) {
						SingeltonBase<SoundManager>.Instance.playAnimalSound (Constants.Animals.EAGEL);
				}
		
		}
}
