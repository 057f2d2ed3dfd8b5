using UnityEngine;

/// <summary>
/// Once thrown, flies forward at speed.
/// </summary>
public class Spell : MonoBehaviour
{
	public float speed = 10f;
	private bool isThrown;

	public void throwSpell()
	{
		isThrown = true;
	}

	void Update()
	{
		if (isThrown)
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}
}
