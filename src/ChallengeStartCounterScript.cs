/*
 * Runs a start countdown from four child items, each shown with its animate flag for 1.5 seconds.
 * The joystick stays hidden until the last item ends. The script then re-enables the joystick,
 * starts the location challenge for the current area and destroys its own object.
 */
using UnityEngine;

public class ChallengeStartCounterScript : MonoBehaviour {
	
	private int turn;
	/// <summary>
	/// Expects at least four children; child order sets the countdown order.
	/// </summary>
	private GameObject[] items = new GameObject[4];
	private Animator counterAnimator;
	private CanvasGroup counterCG;
	private GameObject joyStick;
	
	// Use this for initialization
	void Start ()
	{
		items[0] = this.gameObject.transform.GetChild(0).gameObject;
		items[1] = this.gameObject.transform.GetChild(1).gameObject;
		items[2] = this.gameObject.transform.GetChild(2).gameObject;
		items[3] = this.gameObject.transform.GetChild(3).gameObject;
		counterAnimator = items[0].GetComponent<Animator>();
		counterAnimator.SetBool("animate",true);
		// Ticks come at 1.5, 3.0, 4.5 and 6.0 seconds; on the fourth tick turn reaches 4 and the
		// challenge starts.
		Invoke("NextNo",1.5f);
		
		//Hide Joystick Until Countdown Over
		joyStick = GameObject.FindWithTag("Joystick");
		// The reference is kept because FindWithTag cannot find the joystick once it is inactive.
		joyStick.SetActive(false);
		
	}
	
	private void NextNo(){
		counterAnimator.SetBool("animate",false);
		// Hides the current item before advancing turn.
		counterCG = items[turn].GetComponent<CanvasGroup>();
		counterCG.alpha = 0;
		turn ++;
		
		if(turn < items.Length){
			
			counterCG = items[turn].GetComponent<CanvasGroup>();
			counterCG.alpha = 1;
			counterAnimator = items[turn].GetComponent<Animator>();
			counterAnimator.SetBool("animate",true);
			Invoke("NextNo",1.5f);	
		}else{
			StartChallenge();	
		}
		
	}
	
	private void StartChallenge(){
		
		joyStick.SetActive(true);
		SingletonForScripts<ChallengeManager>.Instance.startLocationChallenge(Variables.areaID);
		Destroy(this.gameObject);
	}
}
