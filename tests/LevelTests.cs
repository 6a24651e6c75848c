using UnityEngine;
using Xunit;

public class LevelTests : LevelTest
{
	[Fact]
	public void LevelPlaysThrough()
	{
		Level level = Level.Load(3, false);
		level.play();
		Assert.Equal(1, logged("Design event: Tutorial"));
		Assert.Equal(1, logged("Checkpoint shows Gun3"));
		Assert.True(level.soldier.health <= 0 && level.rocketEnemy.health <= 0);
	}
}
