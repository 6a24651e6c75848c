/// <summary>
/// Level mission counters.
/// </summary>
public class LMC
{
	public enum UnitId
	{
		SOLDIER,
		COMMANDO
	}

	public static int g_enemiesKilled, g_enemyUnitsRemaining;
}
