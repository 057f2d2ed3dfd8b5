using UnityEngine;

/// <summary>
/// Every message handler here has an empty body, so attaching this component adds no behaviour.
/// </summary>
public class RigidbodyDisabler : MonoBehaviour {
		
		// Use this for initialization
	void Start ()
	{
			
	}
	
		// Update is called once per frame
	void Update ()
	{
			
	}
	
	void OnCollisionEnter(Collision collide){
	}
}
