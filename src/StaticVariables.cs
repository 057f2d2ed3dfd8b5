using UnityEngine;

/// <summary>
/// These statics are shared across scenes and default to 0 and false until assigned.
/// </summary>
public class StaticVariables : MonoBehaviour {
	public static int SystemMemorySize;
	public static int videoGraphicsMemorySize;
	public static bool supportShadows;
	public static bool onlyOnce;
	// Use this for initialization
	void Start () {
		if (!onlyOnce) {
			SystemMemorySize = SystemInfo.systemMemorySize;
			videoGraphicsMemorySize = SystemInfo.graphicsMemorySize;
			supportShadows = SystemInfo.supportsShadows;
			onlyOnce = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
