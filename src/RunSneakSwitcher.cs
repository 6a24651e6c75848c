public class RunSneakSwitcher : SingeltonBase<RunSneakSwitcher>
{
	public int EnemyCount;

	public static RunSneakSwitcher GetInstance()
	{
		return Instance;
	}
}
