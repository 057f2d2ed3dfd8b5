/*
 * On start, the object slides in from y = 1 to its placed position over two seconds, unless it is
 * named AnimalDescriptionPanel; CloseAnimate moves it to y = 3.
 */
using UnityEngine;

public class AnimationDown : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		if(this.gameObject.name == "AnimalDescriptionPanel")
		{
		}
		else
		{
			OpenAnimate ();
		}

	}

	public void OpenAnimate()
	{
		iTween.MoveFrom(this.gameObject , iTween.Hash("y" , 1f , "time" , 2f));
	}

	public void CloseAnimate()
	{
		iTween.MoveTo(this.gameObject , iTween.Hash("y" , 3f , "time" , 2f));
	}
}
