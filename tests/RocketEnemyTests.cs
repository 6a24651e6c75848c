/*
 * Tests of the rocket enemy: its steps sound, the one-time new unit notice, a pooled rocket
 * hitting the player, and the counters and level end that follow its death.
 */
using UnityEngine;
using Xunit;

public class RocketEnemyTests : LevelTest
{
	[Fact]
	public void StepsPlayUntilItStartsFiring()
	{
		Level level = Level.Load(1, false);
		level.spawn();
		Assert.True(level.rocketEnemy.stepsSound.isPlaying);
		// The steps sound stops once the enemy starts firing, within two seconds.
		Engine.Run(2);
		Assert.False(level.rocketEnemy.stepsSound.isPlaying);
	}

	[Fact]
	public void NewUnitNoticeShowsOnlyTheFirstTime()
	{
		// The notice is shown only while this preference is false; the first showing stores it, so
		// a second load of the level shows nothing.
		PreferenceManager.IsEnemey2 = false;
		Level level = Level.Load(1, false);
		level.spawn();
		Engine.Run(2);
		Assert.True(level.hud.newUnitScreen.activeSelf);
		Assert.Equal(1, logged("New unit: Rocket Enemy"));
		level = Level.Load(1, false);
		level.spawn();
		Engine.Run(2);
		Assert.False(level.hud.newUnitScreen.activeSelf);
	}

	[Fact]
	public void RocketFromThePoolHitsThePlayer()
	{
		Level level = Level.Load(1, false);
		// Taking one rocket from the pool and recycling it means the enemy's shot must reuse that
		// same object.
		EnemyRocketScript rocket = PoolHandler.Instance.getEnemyRocket(Vector3.zero);
		rocket.Recycle();
		level.spawn();
		Transform gun = level.rocketEnemy.gunObject.transform;
		// Steps one frame at a time, up to 500 frames, until the gun's recoil scale shows the
		// rocket has been fired.
		for(int i = 0; i < 500 && gun.localScale.x == 1; i++)
		{
			Engine.Run(Engine.frame);
		}
		Assert.Equal(new Vector3(0.7F, 1.3F, 1), gun.localScale);
		Assert.True(rocket.gameObject.activeSelf);
		Assert.Equal(level.rocketEnemy.firePosition.position, rocket.transform.position);
		// The recoil springs back within 0.3 s, and the rocket hits between 0.3 and 0.5 s, dealing
		// fireDamage and then being hidden.
		Engine.Run(0.3F);
		Assert.Equal(1, gun.localScale.y, 0.01);
		Assert.Equal(100, level.player.health);
		Engine.Run(0.2F);
		Assert.Equal(100 - level.rocketEnemy.fireDamage, level.player.health);
		Assert.False(rocket.gameObject.activeSelf);
	}

	[Fact]
	public void DeathCountsItsOwnAndFinishesTheLevel()
	{
		Level level = Level.Load(1, true);
		level.spawn();
		level.soldier.setDamage(40);
		level.rocketEnemy.setDamage(50);
		// The kill bonus lies between 8 and 12, and the rocket enemy plays its death state 3 and
		// death sound.
		Assert.InRange(Constants.killBonus, 8, 12);
		Assert.Equal(1, Constants.kill_count_rocket);
		Assert.Equal(1, Constants.total_kill);
		Assert.Equal(3, animState(level.rocketEnemy));
		Assert.False(level.rocketEnemy.stepsSound.isPlaying);
		Assert.True(level.rocketEnemy.deathSound.isPlaying);
		Assert.Equal(1, logged("Design event: Level1:Enemy1"));
		Engine.Run(10.5F);
		Assert.True(level.hud.switchHandler.levelCompleteScreen.activeSelf);
	}
}
