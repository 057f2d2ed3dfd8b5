/*
 * Sets the time scale back to 1 and the shared game state to GAMEPLAY.
 */
using UnityEngine;

public class PauseResume : MonoBehaviour
{
	public void resumeGame()
	{
		Time.timeScale = 1;
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
	}
}
