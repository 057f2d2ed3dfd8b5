/*
 * Marks the shooter dead by setting isDead when ShooterDead is called.
 */
using UnityEngine;

public class ShooterController : MonoBehaviour
{
	public bool isDead;

	public void ShooterDead()
	{
		isDead = true;
	}
}
