using UnityEngine;

public class CheckCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Logs, at error level, the name of every object that collides with this one.
	/// </summary>
	void OnCollisionEnter(Collision collisionInfo)
	{
		Debug.LogError(collisionInfo.gameObject.name);
		
	}
}
