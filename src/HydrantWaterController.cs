/*
 * Turns a hydrant on once, when an object tagged Rain hits it: it spawns a water effect at the
 * hydrant, sets the splash sound state, and hides the effect again 4 seconds later.
 */
using UnityEngine;

public class HydrantWaterController : MonoBehaviour
{
	public GameObject waterEffect;
	public bool alreadyRun;
	Transform hydrantPosition;

	// Use this for initialization
	void Start ()
	{
		alreadyRun = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnCollisionEnter(Collision collision)
	{
		// alreadyRun limits each hydrant to one spray; Start resets it to false.
		if (collision.gameObject.CompareTag("Rain") && !alreadyRun)
		{

			waterEffect = (GameObject)Instantiate(Resources.Load("HydrantWaterEffect"),transform.position,Quaternion.identity);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.WATERSPLASHSOUND);
			alreadyRun = true;
			waterEffect.SetActive(true);
			Invoke("StopWater",4);
		}
	}

	void StopWater()
	{
		waterEffect.SetActive(false);
	}
}
