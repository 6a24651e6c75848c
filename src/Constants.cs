/// <summary>
/// Game state shared by the scripts; each level sets its own values when it loads.
/// </summary>
public class Constants
{
	public enum MissionType
	{
		KillAll,
		PointAtoB,
		KillTUnit
	}

	public const float AIRSTRIKE_DAMAGE = 50;
	public const float LASER_DAMAGE = 25;
	public const string N_EXITTRIGGER = "ExitTrigger";

	public static MissionType currentMissionType;
	public static string EventStringTutorial, NEW_UNIT_NAME;
	public static bool hasGameplayStopped, soundBool, isKillShot;
	public static int UNITS_IN_SCENE, totalSpawn, killBonus, kill_count_rocket, total_kill;
	public static int UnitToKill_Id, UnitToKill_Count, Total_UnitToKill;
	public static int PAB_CurrentEscapeCount, PAB_UnitToEscape;
}
