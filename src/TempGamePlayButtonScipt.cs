using UnityEngine;

public class TempGamePlayButtonScipt : MonoBehaviour {

	public Animator anim;
	public NPCDetectorCougarEdition NPCDetectByCougar;
	void Awake()
	{
		anim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator> ();
		NPCDetectByCougar = FindObjectOfType <NPCDetectorCougarEdition> ();
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
	/// <summary>
	/// Both attacks open a 1 s window in which a bite can kill; a new attack restarts it.
	/// </summary>
	public void JumpAttack()
	{
		anim.SetBool ("JumpAttack", true);
		NPCDetectByCougar.KillIt = true;
		CancelInvoke ("DisableKillIt");
		Invoke ("DisableKillIt", 1f);
	}
	public void NormalAttack()
	{
		anim.SetBool ("NormalAttack", true);
		NPCDetectByCougar.KillIt = true;
		CancelInvoke ("DisableKillIt");
		Invoke ("DisableKillIt", 1f);
	}
	private void DisableKillIt ()
	{
		NPCDetectByCougar.KillIt = false;
	}
}
