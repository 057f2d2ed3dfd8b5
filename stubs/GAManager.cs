// Stand-in for the analytics service: it only logs each design event.
using UnityEngine;

public class GAManager : MonoBehaviour
{
	public void LogDesignEvent(string eventName) { Debug.Log("Analytics: " + eventName); }
}
