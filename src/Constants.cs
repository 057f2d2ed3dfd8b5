public class Constants
{
	public static int AdsCounter;
	/// <summary>Coins by player ID: 0 is free, 1 and 2 cost coins, 3 is the in-app purchase.</summary>
	public static int[] PLAYER_PRICES = { 0, 150, 150, 0 };
	public static LevelType currentLevelType;

	public enum LevelType { ANIMAL_KILLING, HUMAN_KILLING }
	public enum Animals { SHEEP, COW, CHICKEN, GOAT, DEER, EAGEL }
}
