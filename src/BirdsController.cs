/*
 * Makes a bird react to the player. Entering its trigger starts tracking and turns the bird away
 * from the player. Update then walks, takes off or idles depending on distance, and SetDeath hands
 * the bird to physics. The four animation helpers keep IsWalk, IsFly, IsIdle and IsDeath
 * exclusive, and a flying bird is destroyed once it climbs past flyRange.
 */
using UnityEngine;

public class BirdsController : MonoBehaviour {
	/// <summary>
	/// Local y height above which a flying bird is destroyed two seconds later.
	/// </summary>
	private float flyRange = 3.5f;
	Animator anim;
	private bool isTracking;
	private bool isFly;
	private bool changeRot;
	private bool isDead;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		isTracking = false;
		isFly = false;
		changeRot = false;
		isDead = false;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isTracking == true && isDead == false)
        {
            if (changeRot == false)
            {
                // Runs once per tracking start. OnTriggerEnter has just made the bird look at the
                // player, so adding 180 degrees of yaw makes the forward moves below carry it away
                // from the player.
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + 180, transform.eulerAngles.z);
                changeRot = true;
            }

			// Walks only while the player is strictly between 5 and 10 units away and the bird has
			// not taken off; for example, at 7 units it walks forward 0.05 units per frame.
			if(Vector3.Distance(transform.position , GameObject.FindGameObjectWithTag("Player").transform.position) > 5f && Vector3.Distance(transform.position , GameObject.FindGameObjectWithTag("Player").transform.position) < 10f && isFly == false) 
			{
				SetWalk();
				gameObject.transform.Translate(Vector3.forward * 0.05f);
			}
			else
			{
				if (Vector3.Distance(transform.position , GameObject.FindGameObjectWithTag("Player").transform.position) < 5f || isFly)
				{	

					// Once set, isFly keeps the bird in this flying branch on every later frame,
					// whatever the distance.
					if (isFly == false) {
						isFly = true; 
					}



					if (isDead == false) 
					{
						gameObject.GetComponent<Rigidbody>().isKinematic = true; 
	
					} 

					else
					{
						gameObject.GetComponent<Rigidbody>().isKinematic = false;
					}

					SetFly();
					gameObject.transform.Translate(Vector3.forward * 0.05f);
					gameObject.transform.Translate(Vector3.up * 0.005f);
					
					// localPosition is relative to the parent, so flyRange is measured in the
					// parent's space.
					if (gameObject.transform.localPosition.y > flyRange)
					{
						Destroy(gameObject , 2f);
					}
				}
				else
				{	
					// Reached when the player is 10 or more units away, or exactly 5, and the bird
					// is not flying.
					SetIdle();
				}
			}

        }

		// Runs every frame after death, even though SetDeath has cleared isTracking.
		if (isDead == true) 
		{
			gameObject.GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<BoxCollider>().isTrigger = true;
	
		}
	}
	
	private void SetWalk()
	{
		// Each animation helper writes only when its own flag is off, then clears the other three
		// so only one state is active.
		if (!anim.GetBool("IsWalk"))
		{
			anim.SetBool("IsWalk" , true);
			anim.SetBool("IsIdle" , false);
			anim.SetBool("IsFly" , false);
			anim.SetBool("IsDeath" , false);
		}
	}

	private void SetFly()
	{
		if (!anim.GetBool("IsFly"))
		{
			anim.SetBool("IsFly" , true);
			anim.SetBool("IsIdle" , false);
			anim.SetBool("IsWalk" , false);
			anim.SetBool("IsDeath" , false);
		}
	}

	/// <summary>
	/// Clearing isTracking here stops the movement block in Update, leaving only the post-death
	/// block to run.
	/// </summary>
	public void SetDeath()
	{
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
		isDead = true;
		isTracking = false;
		if (!anim.GetBool("IsDeath"))
		{
			anim.SetBool("IsDeath" , true);
			anim.SetBool("IsIdle" , false);
			anim.SetBool("IsWalk" , false);
			anim.SetBool("IsFly" , false);
		}
	}

	void OnTriggerEnter(Collider obj)
	{
		anim.enabled = true;
		if(obj.gameObject.CompareTag("Player")) 
		{
			isTracking = true;
			changeRot = false;
			anim.enabled = true;
			// Faces the player; because changeRot was reset, Update flips the yaw on its next run.
			gameObject.transform.LookAt(obj.transform);
		}
	}
	
	private void SetIdle()
	{
		if (!anim.GetBool("IsIdle"))
		{
			anim.SetBool("IsIdle" , true);
			anim.SetBool("IsFly" , false);
			anim.SetBool("IsWalk" , false);
			anim.SetBool("IsDeath" , false);
		}
	}
	
	void OnTriggerExit(Collider obj)
	{
		// Tracking stops only if the bird was walking when the player left; a flying or idle bird
		// keeps its state.
		if(obj.gameObject.CompareTag("Player") && anim.GetBool("IsWalk")) 
		{
			isTracking = false;
			SetIdle();
		}
	}

	void OnCollisionEnter(Collision obj)
	{
	}
}
