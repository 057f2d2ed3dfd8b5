using UnityEngine;

public class ShoutingMan : MonoBehaviour {
		bool haveSeen;
		GameObject Target;
		// Use this for initialization
		void Start () {
				haveSeen = false;
		}
		
		// Update is called once per frame
		void Update ()
		{
				// Target is set together with haveSeen, so it is non-null here.
				if (haveSeen) {
						if (GetComponentInParent <RendrerPerformanceOptimization> ()) {
								// Turns the object holding RendrerPerformanceOptimization toward the
								// player every frame once the player has been seen, including
								// pitch.
								GetComponentInParent <RendrerPerformanceOptimization> ().gameObject.transform.LookAt (Target.transform, Vector3.up);
						}
			
				}
		}
		
		void OnTriggerEnter(Collider col)
		{
				if (col.gameObject.CompareTag("Player"))
				{
						
						GetComponentInParent <Animator> ().SetBool ("ShoutNow",true);
						haveSeen = true;
						Target = col.gameObject;
				}
		}
}
