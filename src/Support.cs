/*
 * Flag-based state for a support character. ReturnToPlayer sets _returnToPlayer when out of range
 * and away from the player. FollowPlayer clears the return and attack flags when in range and with
 * the player.
 */
using UnityEngine;

public class Support: MonoBehaviour
{
	public int AttackAmmount;
	private bool _isOutOfRange;
	private bool _returnToPlayer;
	private bool _attackEnemy;
	private bool _withPlayer;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (_isOutOfRange == false) {
			
		}
		


	}


	void ReturnToPlayer()
	{
		if (_isOutOfRange == true && _withPlayer == false) {
			_returnToPlayer = true;
		}

	}

	void FollowPlayer()
	{
		if (_isOutOfRange == false && _withPlayer == true) {
			_returnToPlayer = false;
			_attackEnemy = false;
		}
	}

	/// <summary>
	/// After this runs, _attackEnemy is always the inverse of _isOutOfRange.
	/// </summary>
	void FollowEnemy()
	{
		if (_isOutOfRange == false) {
			_attackEnemy = true; 

		} 

		if (_isOutOfRange) {
			_attackEnemy = false; 
		}

	}

	void EffectEnemyHealth()
	{
		if (_isOutOfRange == false) {

		}
	}
	

}
