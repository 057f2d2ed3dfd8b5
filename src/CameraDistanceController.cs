/*
 * Moves the shared Variables.cameraDistance toward upperVal at one unit per second while the
 * player's MovementFactor exceeds 0.01, and back toward lowerVal otherwise.
 */
using UnityEngine;

public class CameraDistanceController : MonoBehaviour {
    Animator playerAnim;
	public float upperVal;
	public float lowerVal;

	// Use this for initialization
	void Start () {
	    playerAnim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(playerAnim.GetFloat("MovementFactor") > 0.01f){
            if (Variables.cameraDistance < upperVal)
            {
                // The check comes before the add, so the value can end up to one frame's deltaTime
                // past upperVal.
                Variables.cameraDistance += Time.deltaTime;
            }
        }
        else
        {
            if (Variables.cameraDistance > lowerVal)
            {
                Variables.cameraDistance -= Time.deltaTime;
            }
        }
	
	}
}
