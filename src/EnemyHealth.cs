/*
 * Takes damage off health and destroys the object once health is zero or below.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
	public int health = 100;

	public void getDamage(int amount)
	{
		health -= amount;
		if (health <= 0)
			Destroy(gameObject);
	}
}
