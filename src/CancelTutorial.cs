/*
 * On click, logs the tutorial analytics event, resumes the game, shows the quest panel callout and
 * destroys the tutorial object.
 */
using UnityEngine;

public class CancelTutorial : MonoBehaviour {

    GameObject questPanel;

    void OnClick () {
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Controls:Okay");
        
        GameObject tut = GameObject.FindWithTag("Tutorial");
        tut.GetComponent<PauseResume>().resumeGame();
        // setQuestPanel must have been called before the click.
        questPanel.GetComponent<QuestPanelCalloutController>().showCallout();
        Object.Destroy(tut);
    }

    public void setQuestPanel(GameObject panel){
        questPanel = panel;
    }
}
