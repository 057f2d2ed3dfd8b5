using UnityEngine;

/// <summary>
/// If the object has a MeshRenderer, that is the one toggled; the SkinnedMeshRenderer is used only
/// when there is no MeshRenderer.
/// </summary>
public class RendrerPerformanceOptimization : MonoBehaviour {
	
	MeshRenderer meshRendrer ;
	SkinnedMeshRenderer skinMeshRendrer;
	Animator anim;
		// Use this for initialization
		void Awake ()
		{
				if (GetComponent <MeshRenderer> ()) {
						meshRendrer = GetComponent <MeshRenderer> ();
				} else if (GetComponent <SkinnedMeshRenderer> ()) {
						skinMeshRendrer = GetComponent <SkinnedMeshRenderer> ();
				}
				if (GetComponentInParent <Animator> ()) {
						// The Animator may sit on a parent and be shared by several parts, so any
						// one part going off screen stops it.
						anim = GetComponentInParent <Animator> ();
				}
		}
	
		void OnBecameVisible ()
		{
				if (meshRendrer) {
						meshRendrer.enabled = true;
				} else if (skinMeshRendrer) {
						skinMeshRendrer.enabled = true;
				}
				if (anim) 
				{
						anim.enabled = true;
				}
		}

		void OnBecameInvisible ()
		{
				if (meshRendrer) {
						meshRendrer.enabled = false;
				} else if (skinMeshRendrer) {
						skinMeshRendrer.enabled = false;
				}
				if (anim) 
				{
						anim.enabled = false;
				}
		}
}
