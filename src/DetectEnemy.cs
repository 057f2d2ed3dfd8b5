/*
 * Drives a RAIN AI partner through its working memory. Start sets Speed and a TargetPoint, then
 * records any Player within PlayerDetectionDistance. Each frame, while no enemy is held, it scans
 * EnemyDetectionDistance for Enemy-tagged colliders and stores the target as Attack. Once an enemy
 * is held, it drops it if the player is PlayerRangeDistance or farther away; otherwise it bites
 * within 1.1 units and deals damage after AttackDelay. Whenever Attack is empty at the end of
 * Update, the local enemy state resets.
 */
using RAIN.Core;
using UnityEngine;

public class DetectEnemy : MonoBehaviour {
	public AIRig PatnerAi;
	public bool getEnemy;
	public bool PointA;
	public bool PointB;
	[Header ("Run Speed")]
	public int MoveSpeed;
	[Tooltip ("Attack Range of Object")]
	[Header ("Enemy Range Settings")]
	public float EnemyDetectionDistance = 8;
	[Tooltip ("Player Detection Range")]
	public float PlayerDetectionDistance = 15;
	[Tooltip ("Leave Enemy After Player Cross this Distance")]
	public float PlayerRangeDistance = 8.5f;
	[Header ("Attack Amount on Enemy")]
	public int AttackAmmount;
	/// <summary>
	/// Seconds DamageEnemy waits after a bite begins; attackTime allows only one wait at a time.
	/// </summary>
	public float AttackDelay = 0; 
	private bool isAttacking = false;
	private GameObject tempEnemy;
	private GameObject tempPlayer;
	/// <summary>
	/// True while a DamageEnemy call is pending.
	/// </summary>
	private bool attackTime;
	// Use this for initialization
	void Start () 
	{
		PatnerAi = GetComponentInChildren<AIRig>();
		isAttacking = false;
		PatnerAi.AI.WorkingMemory.SetItem("Speed",MoveSpeed);
		// If both point flags are set, PointB wins because it is written last.
		if(PointA == true)
		{
			PatnerAi.AI.WorkingMemory.SetItem ("TargetPoint", GameObject.Find("PointA").gameObject);
		}
		if(PointB == true)
		{
			PatnerAi.AI.WorkingMemory.SetItem ("TargetPoint", GameObject.Find("PointB").gameObject);
		}
		Collider[] objs = Physics.OverlapSphere (transform.localPosition,PlayerDetectionDistance);
		foreach(Collider col in objs)
		{
			if(col.gameObject.tag == "Player")
			{
				// If several Player colliders overlap, the last one in the array is kept.
				tempPlayer = col.gameObject;
				
			}
			
		}
	}
	// Update is called once per frame
	void Update () {
		if(getEnemy == false)
		{
			Collider[] objs = Physics.OverlapSphere (transform.localPosition,EnemyDetectionDistance);
			foreach(Collider col in objs)
			{
				if(col.gameObject.tag == "Enemy")
				{
					// Each Enemy found overwrites the previous one, so the last matching collider
					// becomes the target.
					tempEnemy = col.gameObject;
					PatnerAi.AI.WorkingMemory.SetItem ("Attack", col.gameObject);
					getEnemy = true;
				}
				
			}
		}
		if(getEnemy == true)
		{
			Collider[] objs = Physics.OverlapSphere (transform.localPosition,PlayerDetectionDistance);
			foreach(Collider col in objs)
			{
				if(col.gameObject.tag == "Player")
				{
					tempPlayer = col.gameObject;
					// Once the player is at or beyond PlayerRangeDistance, the Attack target is
					// cleared and biting stops; with the default, a player 8.5 units away drops
					// it.
					if(Vector3.Distance(gameObject.transform.position, tempPlayer.gameObject.transform.position) >= PlayerRangeDistance)
					{
						PatnerAi.AI.WorkingMemory.SetItem<GameObject> ("Attack", null);
						UnAttackOnEnemy();
						
					}
					
				}
				
			}
			// Requires a known player closer than PlayerRangeDistance and an Attack target still
			// in memory.
			if(tempPlayer != null && Vector3.Distance(gameObject.transform.position, tempPlayer.gameObject.transform.position) < PlayerRangeDistance && PatnerAi.AI.WorkingMemory.GetItem<GameObject>("Attack") != null)
			{
				// Bite range is a fixed 1.1 units from the enemy's position.
				if(Vector3.Distance(gameObject.transform.position, tempEnemy.gameObject.transform.position) < 1.1f)
				{
					isAttacking = true;
					AttackOnEnemy();
					EffectEnemyHealth();
				}
				else
				{
					UnAttackOnEnemy();
					isAttacking = false;
				}
			
			}
			else
			{
				// Otherwise the AI is pointed back at the player, and a fresh enemy scan runs next
				// frame.
				PatnerAi.AI.WorkingMemory.SetItem ("Player", tempPlayer);
				getEnemy = false;
				
			}
			
		}
		// Clearing Attack in memory, here or in the range check above, resets local enemy state in
		// the same frame.
		if(PatnerAi.AI.WorkingMemory.GetItem<GameObject>("Attack") == null)
		{
			ResetEnemy();
		}
		
	}
	void ResetEnemy()
	{
		tempEnemy = null;
		getEnemy = false;
		PatnerAi.AI.WorkingMemory.SetItem<GameObject>("Attack", null);
	}
	void AttackOnEnemy()
	{
		PatnerAi.AI.WorkingMemory.SetItem("Bite", true);	
	}
	void UnAttackOnEnemy()
	{
		PatnerAi.AI.WorkingMemory.SetItem("Bite", false);	
	}
	void EffectEnemyHealth()
	{
		// Called on every frame in bite range, but schedules at most one DamageEnemy at a time.
		if(isAttacking == true && attackTime == false)
		{
			attackTime = true;
			Invoke ("DamageEnemy",AttackDelay);
		}
		
	}
	void DamageEnemy()
	{
		attackTime = false;
	// The enemy may be gone when the delay ends, so both it and its EnemyHealth are checked.
	if(tempEnemy != null && tempEnemy.GetComponent<EnemyHealth>() != null)
		{
			tempEnemy.GetComponent<EnemyHealth>().getDamage(AttackAmmount);
		}
	}
	/// <summary>
	/// Points both the NearPlayer and Player memory items at the configured waypoint; PointB
	/// overrides PointA if both are set.
	/// </summary>
	public void FollowPoint()
	{
		if(PointA == true)
		{
			PatnerAi.AI.WorkingMemory.SetItem("NearPlayer",GameObject.Find("PointA").gameObject);
			PatnerAi.AI.WorkingMemory.SetItem("Player", GameObject.Find("PointA").gameObject);
		}
		
		if(PointB == true)
		{
			PatnerAi.AI.WorkingMemory.SetItem("NearPlayer",GameObject.Find("PointB").gameObject);
			PatnerAi.AI.WorkingMemory.SetItem("Player", GameObject.Find("PointB").gameObject);
		}
	}
}
