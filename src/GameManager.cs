using UnityEngine;

/// <summary>
/// Holds the game state and turns sound states into sounds.
/// </summary>
public class GameManager : SingeltonBase<GameManager>
{
	// GAMEPLAY is the state the game starts in.
	public enum GameState { GAMEPLAY, LEVELFAIL }

	public enum SoundState
	{
		PLAYERATTACKSOUND, PLAYEREATSOUND, FEMALEDEATHSOUND, HUMANKILLSOUND,
		ARMYMANKILLSOUND, WATERSPLASHSOUND, BUTTONCLICKSOUND, UNMUTESOUND
	}

	private GameState currentGameState = GameState.GAMEPLAY;

	public GameState GetCurrentGameState()
	{
		return currentGameState;
	}

	public void ChangeState(GameState state)
	{
		currentGameState = state;
	}

	public void ChangeState(SoundState state)
	{
		if (state == SoundState.UNMUTESOUND)
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		else
			SingeltonBase<SoundManager>.Instance.playStateSound(state);
	}

	public void PurchasePackage(string sku)
	{
		SingeltonBase<StoreManager>.Instance.purchaseProduct(sku);
	}
}
