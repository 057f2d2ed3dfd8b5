/*
 * Empty handlers give the two swim-stroke animation events a method to call.
 */
using UnityEngine;

public class AnimationEventExceptionHandler : MonoBehaviour {
    //animationexceptions
    public void endSwimStroke() { }
    public void startSwimStroke() { }
}
