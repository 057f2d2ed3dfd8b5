using UnityEngine;

/// <summary>
/// Each area's challenge: which prey counts and how many must be killed.
/// </summary>
public class ChallengeManager
{
	private readonly Constants.LevelType[] areaLevelTypes = {
		Constants.LevelType.HUMAN_KILLING, Constants.LevelType.ANIMAL_KILLING,
		Constants.LevelType.HUMAN_KILLING, Constants.LevelType.ANIMAL_KILLING
	};
	private readonly int[] areaMissionCounts = { 1, 2, 3, 4 };

	public void startLocationChallenge(int areaID)
	{
		Constants.currentLevelType = areaLevelTypes[areaID];
		Variables.currentMissionCount = areaMissionCounts[areaID];
		GameObject.FindGameObjectWithTag("Hud").GetComponent<EventHandler>().setPreyCount();
	}
}
