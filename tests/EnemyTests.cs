/*
 * Tests of the enemy script, each loading level 1 and then driving one enemy through spawning,
 * patrolling, chasing, firing, taking damage, dying or escaping. Engine.Run advances game time by
 * the given seconds, and the asserts then read positions, health, counters in Constants and LMC,
 * HUD screens and log lines. Tests share static game state, so each one sets the mission fields it
 * needs before spawning.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemyTests : LevelTest
{
	/// <summary>
	/// Gives the enemy a four-unit route along x at z=20, from x=0 to x=4.
	/// </summary>
	static void patrol(EnemyScript enemy)
	{
		enemy.orignalPoint = point(0, 20);
		enemy.partollPoint = point(4, 20);
	}

	[Fact]
	public void SpawnResetsAndCounts()
	{
		Level level = Level.Load(1, false);
		level.spawn();
		// Spawning puts two units in the scene, the soldier and the rocket enemy, and resets the
		// kill count to zero.
		Assert.Equal(2, Constants.UNITS_IN_SCENE);
		Assert.Equal(2, Constants.totalSpawn);
		Assert.Equal(0, LMC.g_enemiesKilled);
		Assert.True(level.point.isUsed);
		Assert.True(level.soldier.GetComponent<NavMeshAgent>().enabled);
		// The health bar stays hidden until the enemy first takes damage.
		Assert.False(level.soldier.healthScript.enabled);
		Assert.Same(level.player.gameObject, level.soldier.getTarget());
	}

	[Fact]
	public void PatrolWalksThereAndBackWithPauses()
	{
		Level level = Level.Load(1, false);
		patrol(level.soldier);
		level.soldier.onSpawn(40, 2.5F, false, null, null);
		Transform soldier = level.soldier.transform;
		// The expected positions fit about one unit per second: x=2 after 2 s, x=4 by 4.5 s, then
		// a half-second pause before walking back to 3.5 at 5.5 s and reaching 0 by 9.5 s.
		Engine.Run(2);
		Assert.Equal(2, soldier.position.x, 0.1);
		Engine.Run(2.5F);
		Assert.Equal(4, soldier.position.x, 0.1);
		Engine.Run(1);
		Assert.Equal(3.5, soldier.position.x, 0.1);
		Engine.Run(4);
		Assert.Equal(0, soldier.position.x, 0.1);
		// Once Alerted, the patrol tween must stop, leaving the soldier at x=4 with no tween
		// running.
		level.soldier.Alerted = true;
		Engine.Run(10);
		Assert.Equal(4, soldier.position.x, 0.1);
		Assert.False(LeanTween.isTweening(soldier.gameObject));
		// Moving back to the start and spawning again must restart the patrol route.
		soldier.position = new Vector3(0, 0, 20);
		level.soldier.onSpawn(40, 2.5F, false, null, null);
		Engine.Run(7);
		Assert.Equal(2, soldier.position.x, 0.1);
	}

	[Fact]
	public void ChasesStopsInRangeAndFiresUntilThePlayerDies()
	{
		Level level = Level.Load(1, false);
		level.soldier.onSpawn(40, 2.5F, false, null, null);
		Engine.Run(3);
		// Three seconds in, the soldier is still closing on the player at about 9.5 units.
		Assert.Equal(9.5, level.soldier.getDistanceFromPlayer(), 0.2);
		Engine.Run(3);
		Assert.InRange(level.soldier.getDistanceFromPlayer(), 2, 2.5);
		// Inside firing range the soldier stops, so its NavMeshAgent is turned off.
		Assert.False(level.soldier.GetComponent<NavMeshAgent>().enabled);
		// One or two shots have landed by now, so health lies between 100 minus two hits and 100
		// minus one.
		Assert.InRange(level.player.health, 100 - 2 * level.soldier.fireDamage, 100 - level.soldier.fireDamage);
		level.player.health = 0;
		// Counts the log lines written per shot at the player; the count must stay the same once
		// the player is dead.
		int shots = logged("ColliderObjectPlayer (UnityEngine.GameObject)");
		Engine.Run(3);
		Assert.Equal(shots, logged("ColliderObjectPlayer (UnityEngine.GameObject)"));
	}

	[Fact]
	public void PlaneFiresOnceAndTurnsPastItsReturnDistance()
	{
		Level level = Level.Load(1, false);
		EnemyScript plane = level.soldier;
		// A plane flies at 10 units per second, fires within 8 units of the player and turns back
		// once 30 units past.
		plane.isPlane = true;
		plane.movementSpeed = 10;
		plane.planeFireDistance = 8;
		plane.planeReturnDistance = 30;
		plane.planeLookBackTime = 0.5F;
		plane.fireRate = 100;
		plane.onSpawn(40, 2.5F, false, null, null);
		Engine.Run(9.5F);
		// After 9.5 s the plane is about 27.5 units down negative z, still facing that way, and
		// has hit the player.
		Assert.Equal(-27.5, plane.transform.position.z, 1.0);
		Assert.InRange(plane.transform.forward.z, -1, -0.9);
		Assert.True(level.player.health < 100);
		Engine.Run(1.5F);
		// Within the next 1.5 s it has turned round to face positive z.
		Assert.InRange(plane.transform.forward.z, 0.9, 1);
	}

	[Fact]
	public void DamageShowsOnTheBarAndDeathIsCountedOnce()
	{
		Level level = Level.Load(1, false);
		level.spawn();
		EnemyScript soldier = level.soldier;
		int raised = 0;
		Action onKilled = () => raised++;
		EnemyScript.OnEnemyKilled += onKilled;
		// While Invulnerable, damage is ignored and health stays at 40.
		soldier.Invulnerable = true;
		soldier.setDamage(10);
		Assert.Equal(40, soldier.health);
		soldier.Invulnerable = false;
		soldier.setDamage(10);
		// 10 damage out of 40 leaves 30, so the bar scales to 30/40 = 0.75.
		Assert.Equal(0.75F, soldier.healthScript.renderObject.transform.localScale.x);
		Assert.Equal(4, animState(soldier));
		// Placed at z=40 before the killing blow, so the kill must show the distance-shot screen.
		soldier.transform.position = new Vector3(0, 0, 40);
		soldier.setDamage(30);
		// A second hit on a dead enemy must not count the death again, so the event fires once.
		soldier.setDamage(30);
		EnemyScript.OnEnemyKilled -= onKilled;
		Assert.Equal(1, raised);
		Assert.Equal(1, LMC.g_enemiesKilled);
		Assert.Equal(1, LMC.g_enemyUnitsRemaining);
		Assert.Equal(1, Constants.UNITS_IN_SCENE);
		Assert.Equal(1, RunSneakSwitcher.GetInstance().EnemyCount);
		Assert.Equal("Untagged", soldier.gameObject.tag);
		Assert.False(soldier.collider.enabled || soldier.GetComponent<NavMeshAgent>().enabled || level.point.isUsed);
		Assert.True(level.hud.distanceShotScreen.activeSelf);
		Assert.True(soldier.secondaryDeathSound.isPlaying && Constants.soundBool);
		// The dead body stays active for about two seconds, checked on both sides: still there at
		// 1.9 s, gone by 2.1 s.
		Engine.Run(1.9F);
		Assert.True(soldier.gameObject.activeSelf);
		Engine.Run(0.2F);
		Assert.False(soldier.gameObject.activeSelf);
	}

	[Fact]
	public void LastKillPlaysTheSlowMotionFinish()
	{
		Level level = Level.Load(1, false);
		level.spawn();
		// Killing both units ends the level, which must first play a slow-motion finish at a time
		// scale of 0.1.
		level.rocketEnemy.setDamage(50);
		level.soldier.setDamage(40);
		Engine.Run(0.4F);
		Assert.Equal(0.1F, Time.timeScale);
		Assert.True(level.hud.cameraEffect.activeSelf);
		Engine.Run(10);
		Assert.Equal(1, Time.timeScale);
		// Ten seconds later time runs normally again and the camera effect has turned to a yaw of
		// -40 degrees, read as 320.
		Assert.Equal(-40, level.hud.cameraEffect.transform.eulerAngles.y - 360, 0.1);
		Assert.True(level.hud.switchHandler.levelCompleteScreen.activeSelf);
	}

	[Fact]
	public void TargetUnitMissionCountsOnlyItsUnitType()
	{
		Level level = Level.Load(1, false);
		// In a KillTUnit mission only kills of the chosen unit id count toward the total of one.
		Constants.currentMissionType = Constants.MissionType.KillTUnit;
		Constants.UnitToKill_Id = (int)LMC.UnitId.COMMANDO;
		Constants.Total_UnitToKill = 1;
		LMC.g_enemyUnitsRemaining = 5;
		level.spawn();
		level.soldier.setDamage(40);
		// The soldier is not a commando, so its kill leaves the target count at zero.
		Assert.Equal(0, Constants.UnitToKill_Count);
		level.rocketEnemy.setDamage(50);
		Assert.True(Constants.hasGameplayStopped && level.hud.switchHandler.levelCompleteScreen.activeSelf);
	}

	[Fact]
	public void TriggersDealTheirDamage()
	{
		Level level = Level.Load(1, false);
		level.spawn();
		EnemyScript soldier = level.soldier;
		// At its spawn distance the knife does no damage.
		soldier.gameObject.SendMessage("OnTriggerEnter", level.knife);
		Assert.Equal(40, soldier.health);
		// Moved two units from the origin, the knife hits for 20, is switched off and leaves a
		// blood splat at its own position.
		soldier.transform.position = new Vector3(0, 0, 2);
		soldier.gameObject.SendMessage("OnTriggerEnter", level.knife);
		Assert.Equal(20, soldier.health);
		Assert.False(level.knife.enabled);
		Assert.Equal(level.knife.transform.position, level.player.controlScript.bloodSplat.transform.position);
		Assert.True(level.player.controlScript.bloodSplat.activeSelf);

		// An airstrike kills even an Invulnerable enemy.
		level.rocketEnemy.Invulnerable = true;
		level.rocketEnemy.gameObject.SendMessage("OnTriggerEnter", level.airstrike);
		Assert.Equal(0, level.rocketEnemy.health);

		MineItemScript mine = new GameObject("Mine").AddComponent<MineItemScript>();
		mine.Damage = 5;
		// A mine hurts by its own Damage value and is then hidden.
		soldier.gameObject.SendMessage("OnTriggerEnter", mine.gameObject.AddComponent<Collider>());
		Assert.Equal(15, soldier.health);
		Assert.False(mine.gameObject.activeSelf);
		// A collider on an object named P_Explosion deals Constants.LASER_DAMAGE.
		soldier.gameObject.SendMessage("OnTriggerEnter", new GameObject("P_Explosion").AddComponent<Collider>());
		Assert.Equal(15 - Constants.LASER_DAMAGE, soldier.health);
	}

	[Fact]
	public void AlertTurnsTheEnemyToFire()
	{
		Level level = Level.Load(1, false);
		EnemyScript soldier = level.soldier;
		patrol(soldier);
		// A fire distance of 30 puts the player in range as soon as the soldier is alerted.
		soldier.fireDistance = 30;
		soldier.onSpawn(40, 2.5F, false, null, null);
		Engine.Run(1);
		soldier.getAlert();
		Assert.False(LeanTween.isTweening(soldier.gameObject));
		// An alert stops the patrol, turns the soldier to face the player and sets a start delay
		// of 1 to 3 seconds before it fires.
		Assert.InRange(soldier.startDelay, 1, 3);
		Vector3 toPlayer = (level.player.transform.position - soldier.transform.position).normalized;
		Assert.Equal(1, Vector3.Dot(soldier.transform.forward, toPlayer), 0.01);
		Engine.Run(0.9F);
		// No shot lands in the first 0.9 s; one has landed by 3.1 s.
		Assert.Equal(100, level.player.health);
		Engine.Run(2.2F);
		Assert.True(level.player.health < 100);
		soldier.setDamage(40);
		float health = level.player.health;
		// A dead soldier fires no more.
		Engine.Run(1.9F);
		Assert.Equal(health, level.player.health);
	}

	[Fact]
	public void ZombieAlertReachesRocketEnemiesToo()
	{
		Level level = Level.Load(1, false);
		patrol(level.soldier);
		level.soldier.Restricted = new GameObject("Restricted");
		level.spawn();
		Zombie soldierZombie = level.soldier.gameObject.AddComponent<Zombie>();
		Zombie rocketZombie = level.rocketEnemy.gameObject.AddComponent<Zombie>();
		soldierZombie.enabled = rocketZombie.enabled = false;
		Engine.Run(1);
		// Alerting all zombies from one enemy also enables the Zombie component and sets Alerted
		// on the rocket enemy, stops the soldier's patrol and hides its Restricted object.
		level.soldier.onAllZomBieAlert();
		Assert.True(soldierZombie.enabled && rocketZombie.enabled && level.soldier.Alerted && level.rocketEnemy.Alerted);
		Assert.False(LeanTween.isTweening(level.soldier.gameObject) || level.soldier.Restricted.activeSelf);
	}

	[Fact]
	public void EscapesCountAndLoseTheMission()
	{
		Level level = Level.Load(1, false);
		Constants.currentMissionType = Constants.MissionType.PointAtoB;
		// In a PointAtoB mission the player loses once two units escape to the exit point.
		Constants.PAB_UnitToEscape = 2;
		Transform exit = point(0, 30);
		level.soldier.onSpawn(40, 2.5F, false, exit, null);
		level.rocketEnemy.onSpawn(50, 9, false, exit, null);
		// The soldier reaches the exit at z=30 between 1.3 and 1.6 s, disappears and counts one
		// escape, which is not yet enough to lose.
		Engine.Run(1.3F);
		Assert.True(level.soldier.gameObject.activeSelf);
		Engine.Run(0.3F);
		Assert.False(level.soldier.gameObject.activeSelf);
		Assert.Equal(1, Constants.PAB_CurrentEscapeCount);
		Assert.False(level.hud.gameOverScreen.activeSelf);
		// The rocket enemy's escape through a collider named Constants.N_EXITTRIGGER is the second
		// one and ends the game.
		level.rocketEnemy.gameObject.SendMessage("OnTriggerEnter", new GameObject(Constants.N_EXITTRIGGER).AddComponent<Collider>());
		Assert.True(Constants.hasGameplayStopped && level.hud.gameOverScreen.activeSelf);
	}

	[Fact]
	public void TutorialWalkEndsFacingTheOtherPoint()
	{
		Level level = Level.Load(1, true);
		// A tutorial walk to the first point uses animation state 0 and ends facing the second
		// point with state 1.
		level.soldier.AnimateTutorialMovement(point(4, 20), point(4, 30));
		Assert.Equal(0, animState(level.soldier));
		Engine.Run(4.1F);
		Assert.Equal(4, level.soldier.transform.position.x, 0.01);
		Assert.Equal(1, level.soldier.transform.forward.z, 0.01);
		Assert.Equal(1, animState(level.soldier));
	}

	[Fact]
	public void MuzzleFlashShrinksAway()
	{
		Level level = Level.Load(1, false);
		GameObject flash = level.soldier.MuzzleFlash;
		// Scaled to 2 before spawning, so the shrink can be seen against its start size.
		flash.transform.localScale = new Vector3(2, 2, 2);
		level.spawn();
		level.soldier.animateMuzzle();
		Assert.True(flash.activeSelf);
		// The flash shrinks over about 0.1 s and is then hidden.
		Engine.Run(0.06F);
		Assert.InRange(flash.transform.localScale.x, 0.1, 1.9);
		Engine.Run(0.06F);
		Assert.False(flash.activeSelf);
	}
}
