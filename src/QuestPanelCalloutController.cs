using UnityEngine;

public class QuestPanelCalloutController : MonoBehaviour
{
	public GameObject callout;

	public void showCallout()
	{
		callout.SetActive(true);
	}
}
