/*
 * Spawns sparks at the hurdle on every collision, destroys them after 0.5 s, and plays breakable
 * sound 0 when the collider is the player.
 */
using UnityEngine;

public class HurdleEffectController : MonoBehaviour
{
	void OnCollisionEnter(Collision collision)
	{
		Destroy(Instantiate(Resources.Load("Sparks"),transform.position,Quaternion.identity),0.5f);
		if (collision.gameObject.CompareTag("Player"))
		{
			SingeltonBase<SoundManager>.Instance.playBreakableSound(0);
		}
	}
}
