public class Variables
{
	public static bool RestorePurchases;
	public static float cameraDistance = 4;
	public static int areaID;
	public static int currentMissionCount;
	// While set, the saved outfit piece shows when a cat model starts.
	public static bool isHatOn = true;
	public static bool isGlassesOn = true;
	public static bool isShoesOn = true;
	// The lengths of OutfitManager's name arrays.
	public static int totalHats = 5;
	public static int totalGlasses = 5;
	public static int totalShoes = 5;
}
