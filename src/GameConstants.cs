using UnityEngine;

/// <summary>
/// Game state shared by the scripts of a level and kept across scene loads.
/// </summary>
public static class GameConstants
{
	public static int selectedLevel;
	public static int levelFailedTextNo;
	public static int objectiveTextNo;

	public static bool plant;
	public static bool blast;
	public static bool inRange;
	public static bool enemyCarHit;

	public static int plantBombCounter;
	public static int toPlantBombsNo;

	public static int vehicleNo;
	public static GameObject carSide;
	public static GameObject carSideCompanion;
}
