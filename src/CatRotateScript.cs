/*
 * Swings the object's yaw back and forth between 150 and 210 degrees, taking three seconds per
 * linear swing. Each iTween finishes by calling CatRotationComplete, which starts the opposite
 * swing, so the motion ping-pongs forever. Update plays a cat sound when a mouse press raycasts
 * onto a Player-tagged collider.
 */
using UnityEngine;
using System.Collections;

public class CatRotateScript : MonoBehaviour {
	
	private Vector3 lowerAngle;
	private Vector3 higherAngle;
	private Hashtable argsLtoH;
	private Hashtable argsHtoL;
	/// <summary>
	/// True while the current tween heads to higherAngle; CatRotationComplete flips it before
	/// starting the next swing.
	/// </summary>
	private bool lowToHigh = true;
	private float time = 3f;
	// Use this for initialization
	void Start ()
    {
		lowerAngle = new Vector3(0f,150f,0f);
		higherAngle = new Vector3(0f,210f,0f);
		
		argsLtoH = new Hashtable();
		argsLtoH.Add("time", time);
		argsLtoH.Add("rotation", higherAngle);
		argsLtoH.Add("easetype",iTween.EaseType.linear);
		// iTween calls this method by name on the same object when each tween ends, which chains
		// the next swing.
		argsLtoH.Add("oncomplete","CatRotationComplete");
		
		
		argsHtoL  = new Hashtable();
		argsHtoL.Add("time", time);
		argsHtoL.Add("rotation", lowerAngle);
		argsHtoL.Add("easetype",iTween.EaseType.linear);
		argsHtoL.Add("oncomplete","CatRotationComplete");
		
		iTween.RotateTo(gameObject , argsLtoH);
	}
	
	void CatRotationComplete(){
		if(lowToHigh){
			lowToHigh = false;
			iTween.RotateTo(gameObject , argsHtoL);
		}else{
			lowToHigh = true;
			iTween.RotateTo(gameObject , argsLtoH);	
		}
		
	}
	//Catch Click on Cat
	void Update () {
		
		// Only the frame in which the left button goes down is handled.
		if(!Input.GetMouseButtonDown (0))
		{
			return; 
		}
		// Camera.main requires a camera tagged MainCamera.
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if(!Physics.Raycast (ray , out hit)){
			return;
		}
		GameObject hitColObj = hit.collider.gameObject;
		if(!hitColObj.CompareTag("Player")){
			return;	
		}
		
		SingeltonBase<SoundManager>.Instance.playCatSound(0);
	}
}
