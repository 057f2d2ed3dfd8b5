/*
 * Turns this object's renderer and its Animator off while no camera sees it, and back on when it
 * becomes visible.
 */
using UnityEngine;

public class RendrerPerformanceOptimization : MonoBehaviour {
	
	MeshRenderer meshRenderer ;
	SkinnedMeshRenderer skinMeshRenderer;
	Animator anim;
		// Use this for initialization
		void Awake ()
		{
				// A MeshRenderer takes precedence; the SkinnedMeshRenderer is cached only when no
				// MeshRenderer exists.
				if (GetComponent <MeshRenderer> ()) {
						meshRenderer = GetComponent <MeshRenderer> ();
				} else if (GetComponent <SkinnedMeshRenderer> ()) {
						skinMeshRenderer = GetComponent <SkinnedMeshRenderer> ();
				}
				// GetComponentInParent also finds an Animator on this object itself.
				if (GetComponentInParent <Animator> ()) {
						anim = GetComponentInParent <Animator> ();
				}
		}
	
		void OnBecameVisible ()
		{
				if (meshRenderer) {
						meshRenderer.enabled = true;
				} else if (skinMeshRenderer) {
						skinMeshRenderer.enabled = true;
				}
				if (anim) 
				{
						anim.enabled = true;
				}
		}

		void OnBecameInvisible ()
		{
				if (meshRenderer) {
						meshRenderer.enabled = false;
				} else if (skinMeshRenderer) {
						skinMeshRenderer.enabled = false;
				}
				if (anim) 
				{
						anim.enabled = false;
				}
		}
}
