/*
 * A rocket-firing enemy built on EnemyScript that overrides its fire hooks. Each shot taken while
 * the player is within fireDistance plays the fire animation, spawns a pooled rocket at
 * firePosition, gives the gun model a recoil squash and returns to idle after 0.5 s.
 * OnStartingFire records the gun's resting scale, and Fire later tweens back to that scale, so it
 * must run before any shot. It is reached through startFiring, ahead of the base fire loop. When
 * IsEnemey2 is still false, the first start of fire also sets it and triggers the HUD's new-unit
 * announcement.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class EnemyCommandoScript : EnemyScript {

	/// <summary>
	/// Degrees per second for RotateTowards in moveHead; at 60 fps that is about 3.3 degrees per
	/// frame.
	/// </summary>
	private const float speed = 200;
	public GameObject gunObject;
	


	public GameObject model;
	private Vector3 baseGunScale;

	private EnemyRocketScript rocket;

	public void onSpawn()
	{
		Methods.playSound(stepsSound);
	}

	public override void OnStartingFire()
	{
		Methods.stopSound(stepsSound);
		// Fire scales the gun relative to this value. Until it is captured it holds Vector3.zero,
		// and the recoil tween would shrink the gun to nothing.
		baseGunScale = gunObject.transform.localScale;
		anim.setAnimState(2);

		if(!PreferenceManager.IsEnemey2)
		{
			PreferenceManager.IsEnemey2 = true;
			Debug.Log("For 1st Time" + gameObject.name);
			HudScript hud = Methods.getHud();
			Constants.NEW_UNIT_NAME = "Rocket Enemy";
			hud.onNewUnitSpawn();
		}
	}
	
	
	public override void OnGunFired()
	{
		// The base handling and the delayed rocket launch only happen while the player is closer
		// than fireDistance at the moment of this call.
		PlayerDistance = getDistanceFromPlayer();
		if(PlayerDistance<fireDistance)
		{
			base.OnGunFired();
			StartCoroutine("Fire");
		}
	
	}

	/// <summary>
	/// Runs the shared death handling, then the rocket enemy's own bookkeeping.
	/// </summary>
	public override void playDeathAnimation()
	{
		base.playDeathAnimation();
		// Adds a random bonus from Methods.getRandomNumber(8,12) to the shared kill bonus before
		// the rocket-specific kill counter and the total kill count go up.
		Constants.killBonus += Methods.getRandomNumber(8,12);
		Constants.kill_count_rocket ++;
		anim.setAnimState(3);
		Methods.stopSound(stepsSound);
		Constants.total_kill ++;
		if(PreferenceManager.getGameTutorialShowin())
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber() + ":Enemy" + Constants.total_kill);
		}
	}

	

	private IEnumerator Fire()
	{
		anim.setAnimState(2);
		yield return new WaitForSeconds(0.2f);
			Debug.Log("Fire");
			
			rocket = PoolHandler.Instance.getEnemyRocket(firePosition.position);

			rocket.followFire(fireDamage);

			// Recoil squash: a base scale of (1,1,1) becomes (0.7,1.3,1), then LeanTween returns
			// it to the base over 0.3 s.
			gunObject.transform.localScale = new Vector3(baseGunScale.x*0.7f,baseGunScale.y*1.3F,baseGunScale.z);

			LeanTween.scale(gunObject,baseGunScale,0.3F);
			StartCoroutine("IDle");
	}

	private IEnumerator IDle()
	{
		yield return new WaitForSeconds(0.5F);
		Debug.Log("DeFire");
		anim.setAnimState(1);
	}

	
	IEnumerator moveHead()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();
			Quaternion q = Quaternion.LookRotation (getTarget().transform.position - transform.position);
			transform.rotation = Quaternion.RotateTowards (transform.rotation, q, speed * Time.deltaTime);
			yield return Methods._sync(this);
		}
	}
}
