/*
 * Handles a pickup decoration keyed by its object name in UserPrefs.decorationPropsUnlockArray. On
 * start, a saved unlock puts the object at positionInHome, disables this component, hides its
 * sparkle and the matching silhouette, and enables BedController for MermaidBed. Player contact
 * while the component is still enabled does the same placement, shows a popup, plays a sound and
 * saves the unlock.
 */
using UnityEngine;

public class DecorationController : MonoBehaviour {
	
	public Transform positionInHome;

	// Use this for initialization
	void Start () {
		//Place in home if unlocked
		if((bool)UserPrefs.decorationPropsUnlockArray[gameObject.name])
		{
			// Reached when the saved flag for this object's name is true; the name must be a key
			// in the hashtable, or the bool cast above fails.
			transform.position = positionInHome.position;
			transform.rotation = positionInHome.rotation;
			// Disabling this component marks the decoration as placed; trigger messages still
			// reach disabled components, so OnTriggerEnter checks enabled to ignore later
			// contacts.
			GetComponent<DecorationController>().enabled = false;
			transform.FindChild("Sparkle").gameObject.SetActive(false);
			if(gameObject.name.Equals("MermaidBed"))
			GetComponent<BedController>().enabled = true;
			setProps();
		}
		
		
	}

	//decoration pickup
	void OnTriggerEnter(Collider other) {
		//if decoration is not picked up and it's the player then unlock it and place it in the home
		if(other.gameObject.tag.Equals("Player")&&GetComponent<DecorationController>().enabled == true)
		{
			Object.Instantiate(Resources.Load("uGUIMenus/DecorateHomePopup"));
			SingeltonBase<SoundManager>.Instance.playCollectibleSound(4);
			transform.position = positionInHome.position;
			transform.rotation = positionInHome.rotation;
		    // The object name is the save key, so renaming a decoration object loses its saved
		    // state.
		    UserPrefs.decorationPropsUnlockArray[gameObject.name] = true;
			if(gameObject.name.Equals("MermaidBed"))
				Invoke("setSleepFunctionality",3f);
		    UserPrefs.Save();
			GetComponent<DecorationController>().enabled = false;
			transform.FindChild("Sparkle").gameObject.SetActive(false);
			setProps();
		}
	}
	
	/// <summary>
	/// Hides the silhouette matching this object's name, and names not listed hide nothing.
	/// GameObject.Find only finds active objects.
	/// </summary>
	void setProps(){
		if(gameObject.name.Equals("Mirror")){
			GameObject.Find("MirrorSilhoutte").SetActive(false);
		}else if(gameObject.name.Equals("piano")){
			GameObject.Find("PianoSilhoutte").SetActive(false);
		}else if(gameObject.name.Equals("linen_cabinet")){
			GameObject.Find("LinenCabinetSilhoutte").SetActive(false);
		}else if(gameObject.name.Equals("linen_cabinet1")){
			GameObject.Find("LinenCabinetSilhoutte1").SetActive(false);
		}else if(gameObject.name.Equals("Settee")){
			GameObject.Find("SetteeSilhoutte").SetActive(false);
		}else if(gameObject.name.Equals("MermaidBed")){
			GameObject.Find("MermaidBedSilhoutte").SetActive(false);
		}
	}
	
	private void setSleepFunctionality(){
		GetComponent<BedController>().enabled = true;
	}
}
