using UnityEngine;

public class QuestPanelCalloutController : MonoBehaviour
{
	public GameObject callout;

	// Hands this panel to the level's tutorial, whose Okay button shows the callout.
	void Start()
	{
		CancelTutorial tutorial = FindObjectOfType<CancelTutorial>();
		if (tutorial != null)
			tutorial.setQuestPanel(gameObject);
	}

	public void showCallout()
	{
		callout.SetActive(true);
	}
}
