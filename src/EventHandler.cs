using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Hud: shows how many prey the mission still needs.
/// </summary>
public class EventHandler : MonoBehaviour
{
	public Text preyCountText;

	public void setPreyCount()
	{
		preyCountText.text = Variables.currentMissionCount.ToString();
	}
}
