using UnityEngine;

/// <summary>
/// Both message handlers are empty, and mainScript is not read here.
/// </summary>
public class RagdollPartScript : MonoBehaviour
{
		public RagdollScript mainScript;
		void Start ()
		{
		}
	
		void OnCollisionEnter (Collision collision)
		{
		}
	

		// Update is called once per frame
		void Update ()
		{

		}
}
