/*
 * Loads level 3 and plays it to the end, checking the logged tutorial design events and
 * checkpoint, that both enemies died, that the player was hurt, and that the level-complete screen
 * appears.
 */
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
		Assert.Equal(1, logged("Design event: Tutorial:JoyStickMove:JoyStickRotate:UseKnife"));
		Assert.True(level.player.health < 100);
		Assert.True(level.hud.switchHandler.levelCompleteScreen.activeSelf);
	}
}
