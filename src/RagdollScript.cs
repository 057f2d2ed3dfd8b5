/*
 * Keeps every rigidbody on this object and its children kinematic so the animator drives the pose.
 * Pressing Space makes them all dynamic and disables the Animator, so physics takes over as a
 * ragdoll.
 */
using UnityEngine;

public class RagdollScript : MonoBehaviour {
    void SetKinematic(bool newValue)
    {
        // GetComponentsInChildren includes this object's own Rigidbody.
        Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rb in bodies)
        {
            rb.isKinematic = newValue;
        }
    }
    // Use this for initialization
    void Start () {
        SetKinematic(true);
    }
    // Update is called once per frame
    void Update () {
	    if (Input.GetKeyDown(KeyCode.Space))
        {
            SetKinematic(false);
            GetComponent<Animator>().enabled = false;
        }
	}
}
