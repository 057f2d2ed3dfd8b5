/*
 * Sets the shared game state to LEVELFAIL, then instantiates the LevelFail menu prefab.
 */
using UnityEngine;

public class GameOverManager : MonoBehaviour
{
	public void LevelFail()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELFAIL);
		Instantiate(Resources.Load("uGUIMenus/LevelFail"));
	}
}
