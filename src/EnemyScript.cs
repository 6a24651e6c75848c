/*
 * Drives a pooled enemy unit from spawn to recycle. onSpawn resets per-life state, finds the
 * player and HUD, and starts one movement path: a patrol tween, a plane pass, a point A-to-B run
 * or a navmesh chase. Chasing hands off to startFiring once within stopDistance. The startFire
 * loop then fires every fireRate seconds, raycasting to damage the player and calling the
 * OnStartingFire and OnGunFired hooks that subclasses override. setDamage lowers health, and on
 * the first drop to zero or below it updates global kill counters, stops movement and firing, runs
 * the death handling and schedules recycling. Mission progress is kept in static Constants and LMC
 * counters shared by every enemy.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;

public class EnemyScript : MonoBehaviour
{
/// <summary>
/// Flips sign each frame in the chase loops, nudging the unit 0.000001 units along local x,
/// alternately one way and then back.
/// </summary>
private float offsetForShake = -1f;

	/// <summary>
	/// Point A-to-B runs recycle the unit once it is within 5 units of the exit target.
	/// </summary>
	private const float EXIT_DISTANCE_OFFSET = 5;
	public LMC.UnitId unitId;
	/// <summary>
	/// Set together with health in onSpawn. setHealthBar divides by it, so the bar gets a fraction;
	/// for example, 30 of 120 gives 0.25.
	/// </summary>
	private float MAX_HEALTH;
	public Canon gun;
	public float rotationSpeed, moveSpeed;
	private GameObject target;
	/// <summary>
	/// True until the first alert or hit of this life. It guards the one-time cancel of patrol
	/// tweens and the alert-driven startFiring.
	/// </summary>
	private bool isFirstTime=true;
	public float health;
	private float stopDistance;
	private Bullet hitBullet;
	private PlayerScript playerScript;
	private bool isFiring;
	public static event Action OnEnemyKilled;		
	/// <summary>
	/// Set true in onSpawn and false on death. The kill bookkeeping in setDamage therefore runs
	/// once per life even when more lethal hits arrive.
	/// </summary>
	private bool isAlive = false;
	
	
	/// <summary>
	/// Holds the player's transform, or the exit in point A-to-B missions. Distance checks and
	/// navmesh destinations use this, while target always stays the player.
	/// </summary>
	private Transform targetTransform;

	private NavMeshAgent self;

	private float distance;
	
	/// <summary>
	/// startDelay is the pause before the first shot in startFire; getAlert replaces it with a
	/// random 1 to 3 s. fireRate is the pause between shots, and fireDistance is the range within
	/// which a shot is attempted.
	/// </summary>
	public float fireRate, fireDistance = 10, fireDamage, startDelay, movementTime = 10;
	
	public float fieldOfViewAngle = 110f;
	
		
	
	private RaycastHit hit;
	
	public Transform firePosition;
	
	public GameObject MuzzleFlash, fireComponent, Head;
	
	public float recycleDelay;
	
	private Vector3 MuzzleScale;
	
	public AudioSource deathSound,secondaryDeathSound;
	
	public HudScript hud;
	
	public bool isRocket;
	
	private bool isInVul;
	
	public HealthScript healthScript;
	
	public bool isPlane;
	
	public bool isTank;
	
	public bool isCopter;
	
	public float planeFireDistance, planeReturnDistance, planeLookBackTime, movementSpeed;

	public AudioSource stepsSound;

	public GameObject playerObj, Restricted;

	private bool isTUnit;

	public GameObject tUnitHalo;

	public SoldierAnimScript anim;

	private float orignalStopDistance;


	public bool Invulnerable
	{
		get
		{
			return isInVul;
		}
		set
		{
			isInVul = value;
		}
	}

	void Start(){
	}
	
						


	
	/// <summary>
	/// Prepares a pooled unit for a new life. It must run before any movement or firing, because it
	/// sets target, playerScript, self and hud, which every coroutine uses.
	/// </summary>
	public void onSpawn(float pHealth, float pStopDistamce, bool pTUnit, Transform exitTransform, SpawnPoint point)
	{
		Constants.UNITS_IN_SCENE ++;
		// Starts in the idle animation with the steps sound stopped; any patrol or chase started
		// below switches the animation.
		OnPositionReached();
		isFirstTime=true;
		Constants.totalSpawn++;
		isAttacked=false;
		Alerted=false;
		// The spawn point is marked used here and freed again in playDeathAnimation when
		// getGameTutorialShowin is false.
		if(point!=null)
		{
			_point = point;
			point.isUsed = true;
		}
		
		healthScript=gameObject.GetComponent<HealthScript>();
		MAX_HEALTH=health=pHealth;
		
		isAlive=true;
		isFiring=false;
		orignalStopDistance  = pStopDistamce;
		if (self == null) 
		{
			self = gameObject.GetComponent<NavMeshAgent>();
		}
		// The navmesh chase only sets a destination while the agent is enabled.
		self.enabled = true;
		
		// Requires an active object tagged Player at spawn time, since its transform and
		// PlayerScript are read straight away.
		target =GameObject.FindGameObjectWithTag("Player");
		targetTransform = target.transform;
		playerScript=target.GetComponent<PlayerScript>();
		// Point A-to-B missions head for the exit instead of the player.
		if(Constants.currentMissionType == Constants.MissionType.PointAtoB)
		{
			targetTransform = exitTransform;
		}
		stopDistance=pStopDistamce;
		gameObject.collider.enabled = true;
			
		isTUnit = pTUnit;
		
		if(isTUnit && tUnitHalo != null)
		{
			tUnitHalo.SetActive(true);
		}

		if(Head != null)
			Head.SetActive(true);
		
		hud=GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
		
		if(MuzzleFlash!=null)
			MuzzleScale=MuzzleFlash.transform.localScale;
		
		// With a patrol point, the unit walks there by tween, with the duration equal to the
		// distance: 8 units take 8 s, so one unit per second. pointReached and patrolReachedOrigin
		// then ping-pong it until Alerted is set.
		if(partollPoint!=null)
		{
			anim.setAnimState(0);
			gameObject.transform.LookAt(partollPoint.position);
			LeanTween.move(gameObject,partollPoint.position,Vector3.Distance(partollPoint.position,transform.position)).setOnComplete(pointReached);
		}
		
		// The health bar stays hidden until the first damage turns it on in setHealthBar.
		healthScript.enabled=false;
		if(!PreferenceManager.getGameTutorialShowin())
		{
			movementTime = 0.1F;
		}
		// At most one movement coroutine starts, and only without a patrol point: point A-to-B
		// first, then planes, then the navmesh chase.
		if(partollPoint==null)
		{
			if(Constants.currentMissionType == Constants.MissionType.PointAtoB)
				StartCoroutine("PABmoveToTargetNavMesh");
			else if(isPlane)
				StartCoroutine("planeStraightRoutine");
			else
				StartCoroutine("moveToTargetNavMesh");
		}
	}
	
	public Transform orignalPoint,partollPoint;

	public bool
		isAttacked;
	
	/// <summary>
	/// Pauses 1 s at each end. Once Alerted is set, the next arrival schedules no further tween, so
	/// the patrol stops.
	/// </summary>
	void pointReached()
	{
		if(!Alerted)
		{
		
			transform.LookAt(orignalPoint.position);
			transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,0);
			LeanTween.cancel(gameObject);
			LeanTween.move(gameObject,orignalPoint.position,Vector3.Distance(orignalPoint.position,transform.position)).setOnComplete(patrolReachedOrigin).setDelay(1);
		}
	}
	
	void patrolReachedOrigin()
	{
		if(!Alerted)
		{
			transform.LookAt(partollPoint.position);
			transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,0);
			LeanTween.move(gameObject,partollPoint.position,Vector3.Distance(partollPoint.position,transform.position)).setOnComplete(pointReached).setDelay(1);
		}
	}
	
	/// <summary>
	/// The duration equals the spawn-to-reach distance, so after a 0.5 s delay the walk runs at one
	/// unit per second before OnPositionReached idles the unit.
	/// </summary>
	void SetPositionAndMovement(SpawnPoint ThisPoint)
	{
		transform.position=ThisPoint.spawnPoint.position;
		transform.LookAt(ThisPoint.ReachPoint.position);
		transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,0);
		LeanTween.move(gameObject,ThisPoint.ReachPoint.position,Vector3.Distance(ThisPoint.spawnPoint.position,ThisPoint.ReachPoint.position)).setOnComplete(OnPositionReached).setDelay(0.5F);
	}
	
	void OnPositionReached()
	{
		anim.setAnimState(1);
		Methods.stopSound(stepsSound);
	}

	/// <summary>
	/// Runs once per frame while the player lives and gameplay runs. Beyond stopDistance it keeps
	/// setting the agent's destination; within it, the unit faces the target and starts firing. The
	/// isFiring check stops the fire coroutine from being restarted every frame.
	/// </summary>
	IEnumerator moveToTargetNavMesh()
	{
		while (true)
		{	
			yield return new WaitForEndOfFrame();
						offsetForShake*=-1;

			anim.setAnimState(0);
			transform.Translate(0.000001f*offsetForShake,0,0);
			
			if(target != null)
			{
				if(!playerScript.isPlayerDead () && !Constants.hasGameplayStopped)
				{
					distance = Vector3.Distance(targetTransform.position, transform.position);
					if (distance > stopDistance) 
					{
									
						if(PreferenceManager.getGameTutorialShowin())
							anim.setAnimState(0);
						
						if (gameObject.activeSelf&&self.enabled) 
						{
							self.destination = targetTransform.position;
						}
					

					}
					else
					{
						anim.setAnimState(1);
												if(!PreferenceManager.getGameTutorialShowin())
						{
							// When getGameTutorialShowin is false, the agent is switched off at
							// firing range. The destination branch above is then skipped until
							// something re-enables it.
							self.enabled=false;
						}
						if(!isFiring)
						{	
							
							// Tanks keep their current facing when they start firing.
							if(!isTank)
							transform.LookAt(targetTransform.position);
							startFiring();
				
						}
					}
				}
				else
				{
					// Player dead or gameplay stopped: firing stops, but the loop keeps running.
					stopFiring();	
				}
			}
			yield return Methods._sync(this);
		}
	}

	/// <summary>
	/// A chase without a navmesh agent. It steers toward the player with Slerp, moves forward at
	/// moveSpeed and pins the height to y = 55. For example, rotationSpeed 2 at 60 fps blends about
	/// 3% of the way each frame.
	/// </summary>
	IEnumerator moveToTargetSimple()
	{
		customLookAt();
		while (true)
		{	
						yield return new WaitForEndOfFrame();		
						offsetForShake*=-1;

			transform.Translate(0.000001f*offsetForShake,0,0);
			
			if(target != null)
			{
				if(!playerScript.isPlayerDead () && !Constants.hasGameplayStopped)
				{
					distance = Vector3.Distance(targetTransform.position, transform.position);
					if (distance > stopDistance) 
					{
						transform.rotation = Quaternion.Slerp (transform.rotation,
	                   Quaternion.LookRotation (target.transform.position - transform.position),
	                   rotationSpeed * Time.deltaTime);
						transform.position += transform.forward * moveSpeed  * Time.deltaTime;
						transform.position = new Vector3(transform.position.x,55,transform.position.z);
					}
					else
					{
						if(!isFiring)
						{	
							startFiring();
							// stopMovement ends this loop only when no NavMeshAgent is attached;
							// otherwise it stops the navmesh coroutine by name instead.
							stopMovement();
						}
					}
				}
				else
				{
					if(isFiring)
						stopFiring();	
				}
			}
			yield return Methods._sync(this);
		}
	}
	
	/// <summary>
	/// Flies straight along its facing. Once closer than planeFireDistance it starts firing, if not
	/// already firing, and marks hasFired. After it passes beyond planeReturnDistance it turns 180
	/// degrees over planeLookBackTime and re-arms. OnRotationComplete then faces the player again.
	/// </summary>
	IEnumerator planeStraightRoutine()
	{
		customLookAt ();
		float distance = Vector3.Distance (transform.position, target.transform.position);
		bool hasFired =false;
		while (true)
		{
			yield return null;
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			
			distance = Vector3.Distance (transform.position, target.transform.position);
			
			if(!hasFired)
			{
				if(distance < planeFireDistance)
				{
					hasFired = true;
					if(!isFiring)
					{
						startFiring ();
					}
				}
			}
			else
			{
				if(distance > planeReturnDistance)
				{
					LeanTween.rotateY(gameObject,transform.eulerAngles.y+180,planeLookBackTime).setOnComplete(OnRotationComplete);
					hasFired = false;
				}
			}
			yield return Methods._sync(this);
		}
	}
	
	public void OnRotationComplete()
	{
		Debug.Log ("OnRotationComplete");
		customLookAt();
	}
	
	/// <summary>
	/// Faces the player on the horizontal plane only: LookAt's pitch and roll are zeroed, keeping
	/// just the yaw.
	/// </summary>
	private void customLookAt()
	{
		transform.LookAt (target.transform.position);
		transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0);
	}

	private SpawnPoint _point;

	public LayerMask layerMask;
	
	
	/// <summary>
	/// StopCoroutine with a string only stops coroutines started with that same string, which is
	/// why startFiring uses StartCoroutine("startFire").
	/// </summary>
	private void stopFiring()
	{
		isFiring=false;
		StopCoroutine("startFire");
	}
	
	/// <summary>
	/// isFiring is set before the hook runs, so the callers' isFiring checks prevent a second fire
	/// loop.
	/// </summary>
	private void startFiring()
	{
		
		isFiring=true;
		OnStartingFire();
		StartCoroutine("startFire");
	}
	
	/// <summary>
	/// Weapon hits count only within 3 units of the player. The collider is disabled so that one
	/// swing deals its 20 damage once.
	/// </summary>
	void OnTriggerEnter (Collider collider)
	{
		if(collider.tag.Equals("Weapon") && Vector3.Distance(transform.position,playerScript.transform.position)<3)
		{
			setDamage(20);
			isAttacked=true;
			collider.enabled = false;
			playerScript.controlScript.animateBloodSplat(collider.transform.position);
		}
		else if(collider.name.Equals("A_Explosion"))
		{
			if(!PreferenceManager.getGameTutorialShowin())
			{
				Invulnerable = false;
			}
			setDamage(Constants.AIRSTRIKE_DAMAGE);
		}
		else if(collider.name.Equals("Mine"))
		{
			MineItemScript item = collider.GetComponent<MineItemScript>();
			
			if( item!=null ) 
			{
				setDamage(item.Damage);
				item.onRecycle();
			}
		}
		else if(collider.name.Equals("P_Explosion"))
		{
			setDamage(Constants.LASER_DAMAGE);	
		}

		// Apart from any damage, touching the exit trigger in point A-to-B missions counts an
		// escape and recycles the unit.
		if(Constants.currentMissionType == Constants.MissionType.PointAtoB)
		{
			if(collider.name.Equals(Constants.N_EXITTRIGGER))
			{
				PABRecycle();
			}
		}
	}
	
	/// <summary>
	/// Calls onZomBieAlert on every object tagged enemy; each of them must carry an EnemyScript.
	/// </summary>
	public void onAllZomBieAlert()
	{
		GameObject[] enemiesArray = GameObject.FindGameObjectsWithTag("enemy");
					
		for(int i=0;i<enemiesArray.Length;i++)
		{
			enemiesArray[i].GetComponent<EnemyScript>().onZomBieAlert();
		}
	}

	public void onZomBieAlert()
	{
		// A health of exactly zero still passes this check. Only units with a Zombie component
		// react: the component is enabled, tweens are cancelled, and Alerted is set so the patrol
		// callbacks stop.
		if(health >= 0 && gameObject.GetComponent<Zombie>() != null)
		{
			gameObject.GetComponent<Zombie>().enabled = true;
			Alerted = true;
			LeanTween.cancel(gameObject);
			if(Restricted!=null)
			{
				Restricted.SetActive(false);
			}
		}
	}
	
	void OnTriggerStay(Collider other)
	{
	}

	/// <summary>
	/// Dead units skip the update. The lethal hit itself still passes its fraction, since isAlive
	/// clears later; for example, 10 health hit for 25 sends -15/MAX_HEALTH.
	/// </summary>
	private void setHealthBar()
	{
		if(!isAlive)
		{
			return;
		}
		healthScript.enabled = true;
		healthScript.setHealth(health/MAX_HEALTH);
	}
	
	public bool Alerted;

	public float PlayerDistance;
	
	/// <summary>
	/// Runs once per life. It faces the target, picks a random first-shot delay from 1 to 3 s, ends
	/// any patrol tween in the idle state and starts the fire loop.
	/// </summary>
	public void getAlert()
	{
		if(isFirstTime)
		{
			isFirstTime=false;
			transform.LookAt(targetTransform.position);
			startDelay = UnityEngine.Random.Range(1f,3f);
			if(LeanTween.isTweening(gameObject))
			{
				LeanTween.cancel(gameObject);
				OnPositionReached();
			}
			startFiring();
		}
	}
	
	public void setDamage(float damage)
	{
		// Invulnerable units lose no health, but they still show the health bar and react to the
		// hit.
		if(!Invulnerable)
		{
			health-=damage;
		}
		setHealthBar();
		if(isFirstTime)
		{
			isFirstTime=false;
			if(LeanTween.isTweening(gameObject))
			{
				LeanTween.cancel(gameObject);
				OnPositionReached();
			}	
		}
		// At zero or below, the unit is retagged Untagged so later "enemy" tag sweeps skip it. The
		// block under isAlive updates the counters once per life, so repeated lethal hits do not
		// double-count a kill.
		if(health<=0)
		{			
			anim.GetComponent<Animator>().applyRootMotion = true;
			if(Restricted!=null)
			{
				Restricted.SetActive(false);
			}
			gameObject.tag = "Untagged";
			if(isAlive)
			{
				LMC.g_enemiesKilled++;
				RunSneakSwitcher.GetInstance().EnemyCount--;
				LMC.g_enemyUnitsRemaining --;
				Constants.UNITS_IN_SCENE --;
				healthScript.enabled = false;
				if(Head != null)
					Head.SetActive(false);
				isAlive = false;
				transform.collider.enabled = false;
				stopMovement();
				stopFiring();
				if(gameObject.GetComponent<Zombie>() != null)
					gameObject.GetComponent<Zombie>().enabled = false;
				if(self != null)
					self.enabled = false;
				float distance = Vector3.Distance(playerScript.gameObject.transform.position,gameObject.transform.position);
				// Kills from more than 35 units away show the HUD distance-shot message.
				if(distance > 35)
					hud.ShowDistanceShot();
				playDeathAnimation();
				// Recycling waits recycleDelay seconds so the death animation can play first.
				StartCoroutine(recycleSelf());
				LeanTween.cancel(gameObject);
				// In KillTUnit missions, OnTUnitDeath counts this kill toward the target total.
				if(Constants.currentMissionType == Constants.MissionType.KillTUnit)
				{
					OnTUnitDeath();
				}
				// A static event shared by all enemies, so subscribers hear about every kill.
				if(OnEnemyKilled != null)
				{
					OnEnemyKilled();
				}
			}
		}
		else
		    	{
			    		// A non-lethal hit plays reaction state 4; recover returns the unit to
			    		// state 0 after 0.4 s.
			    		anim.setAnimState(4);
					StartCoroutine("recover");
	    		}
	
	}

	IEnumerator recover()
	{
		yield return new WaitForSeconds(0.4F);
		anim.setAnimState(0);
	}
	
	/// <summary>
	/// Picks which chase coroutine name to stop by whether a NavMeshAgent was found. The plane and
	/// point A-to-B coroutines are not stopped here.
	/// </summary>
	private void stopMovement()
	{
		if(self != null)
			StopCoroutine ("moveToTargetNavMesh");
		else
			StopCoroutine ("moveToTargetSimple");
	}
	
	IEnumerator recycleSelf()
	{
		yield return new WaitForSeconds(recycleDelay);
		this.Recycle();
	}
	
	/// <summary>
	/// Shared death handling, called once per life from setDamage and extended by subclasses
	/// through base calls.
	/// </summary>
	public virtual void playDeathAnimation()
	{
		if(_point != null)
		{
			if(!PreferenceManager.getGameTutorialShowin())
			{
				_point.isUsed = false;
			}
		}

		// Soldier-named units alternate between two death sounds through the shared
		// Constants.soundBool toggle, so consecutive soldier deaths across all enemies swap clips.
		if(gameObject.name.Contains("Soldier")){
			if(Constants.soundBool){ 
				Methods.playSound(deathSound);
				Constants.soundBool = false;
			}else{ 
				Methods.playSound(secondaryDeathSound);
				Constants.soundBool = true;
			}
		}else{
			Methods.playSound(deathSound);
		}

		// When no enemy units remain, the final kill plays a slow-motion camera sweep before the
		// level completes.
		if(LMC.g_enemyUnitsRemaining<1)
		{
			StartCoroutine(PlayKillShot());
		}
		
	}

	/// <summary>
	/// After 0.3 s it stops gameplay, slows time to a tenth and spins the HUD camera effect over 1
	/// s. onComplete then restores a timeScale of 1 and completes the level.
	/// </summary>
	IEnumerator PlayKillShot()
	{
			yield return new WaitForSeconds(0.3F);
			Constants.hasGameplayStopped = true;
			Time.timeScale = 0.1f;
		hud.cameraEffect.SetActive(true);
			LeanTween.rotateY(hud.cameraEffect,-400,1F).setOnComplete(onComplete);
	}
				
	void onComplete()
	{
		Time.timeScale = 1f;
		hud.switchHandler.OnLevelComplete();
	}

	IEnumerator setkillShot()
	{
		yield return new WaitForSeconds(1.2F);
		if(LMC.g_enemyUnitsRemaining==1)
			Constants.isKillShot = true;
	}
	
	/// <summary>
	/// Waits startDelay, then once every fireRate seconds faces the player. Within fireDistance,
	/// non-commandos raycast from 1.5 units above the unit's origin along its forward, and
	/// commandos just call OnGunFired.
	/// </summary>
	IEnumerator startFire()
	{
		anim.setAnimState(1);

		yield return new WaitForSeconds(startDelay);
		// The loop ends when the player dies or when stopFiring stops it by name.
		while(!playerScript.isPlayerDead ())
		{
			lookAtPlayer();
			PlayerDistance = getDistanceFromPlayer();

			if(PlayerDistance<fireDistance)
			{
				if(unitId != LMC.UnitId.COMMANDO)
				{
					RaycastHit hit;
					Vector3 firePos = new Vector3(transform.position.x,transform.position.y+1.5F,transform.position.z);

					Debug.DrawRay (firePos, transform.forward * 500F, Color.red, 10F);
						
					// Any ray hit on layerMask counts as a shot. Damage applies if the hit
					// object's name contains Player, or if the player is above y = 3 and the
					// health bar's renderer is visible, even when the ray struck something else.
					if(Physics.Raycast(firePos, transform.forward * 5000, out hit, 5000F, layerMask))
					{
						Debug.Log("ColliderObject"+hit.collider.gameObject);
						OnGunFired();
						if(hit.collider.gameObject.name.Contains("Player"))
						{	
							transform.LookAt(targetTransform.position);
							playerScript.setDamage(fireDamage);
						}
						else if(playerScript.gameObject.transform.position.y > 3 && healthScript.renderObject.renderer.isVisible)
						{
							transform.LookAt(targetTransform.position);
							playerScript.setDamage(fireDamage);
						}
					}
				}
				else if(unitId == LMC.UnitId.COMMANDO)
				{
					OnGunFired();
				}
			}
			else
			{
				Debug.Log("Distance"+PlayerDistance);
			}
			yield return new WaitForSeconds(fireRate);
		}
	}
	
	void Update()
	{
		rigidbody.WakeUp();
	}

	public float getDistanceFromPlayer()
	{
		return Vector3.Distance(transform.position,playerScript.gameObject.transform.position);
	}
	
	public virtual void OnGunFired()
	{
	}

	public virtual void OnStartingFire()
	{
		
	}
	
	
	public void animateMuzzle()
	{
		MuzzleFlash.SetActive(true);
		MuzzleFlash.transform.localScale=MuzzleScale;
		LeanTween.scale(MuzzleFlash,Vector3.zero,0.1f).setOnComplete(onMuzzleComplete);
	}
	
	private void onMuzzleComplete()
	{
			MuzzleFlash.SetActive(false);
	}
	
	public GameObject getTarget()
	{
		return target;
	}
	/// <summary>
	/// Ignored once gameplay has stopped. Only units whose unitId equals UnitToKill_Id count, and
	/// the kill that brings the count equal to Total_UnitToKill stops gameplay and completes the
	/// level.
	/// </summary>
	public void OnTUnitDeath()
	{
		if(Constants.hasGameplayStopped == true)
		{
			return;
		}
		if((int)unitId == Constants.UnitToKill_Id)
		{
			Constants.UnitToKill_Count ++;
			
			if(tUnitHalo != null)
			{
				tUnitHalo.SetActive(false);
			}

			if(Constants.UnitToKill_Count == Constants.Total_UnitToKill)
			{
				Constants.hasGameplayStopped = true;
				hud.switchHandler.OnLevelComplete();

			}
		}
	}

	/// <summary>
	/// Runs while the player and unit live and gameplay runs. Each frame it re-targets the agent to
	/// the exit and recycles the unit once within EXIT_DISTANCE_OFFSET. The distance is tested
	/// before it is refreshed, so the test uses the previous frame's value.
	/// </summary>
	IEnumerator PABmoveToTargetNavMesh()
	{
		float distance = Vector3.Distance(transform.position, targetTransform.position);
		while (!playerScript.isPlayerDead () && isAlive && !Constants.hasGameplayStopped)
		{
			yield return new WaitForEndOfFrame();			
			self.destination = targetTransform.position;
			if (distance<=EXIT_DISTANCE_OFFSET) 
			{
				PABRecycle();
			}
			distance = Vector3.Distance(transform.position, targetTransform.position);
			yield return Methods._sync(this);
		}
		self.Stop();
	}
	
	IEnumerator PABmoveToTargetSimple()
	{
		float distance = Vector3.Distance(transform.position, targetTransform.position);
		while (!playerScript.isPlayerDead () && isAlive && !Constants.hasGameplayStopped)
		{
			yield return new WaitForEndOfFrame();			
			transform.rotation = Quaternion.Slerp (transform.rotation,
	            Quaternion.LookRotation (targetTransform.position - transform.position),
	            rotationSpeed * Time.deltaTime);
			transform.position += transform.forward * moveSpeed  * Time.deltaTime;
			
			if (distance<=EXIT_DISTANCE_OFFSET) 
			{
				PABRecycle();
			}
			distance = Vector3.Distance(transform.position, targetTransform.position);
			yield return Methods._sync(this);
		}
	}
	
	/// <summary>
	/// Counts an escape and recycles the unit either way. When escapes reach PAB_UnitToEscape,
	/// gameplay stops and the HUD shows game over; with a limit of 3, the third escape ends the
	/// game.
	/// </summary>
	private void PABRecycle()
	{
		Constants.PAB_CurrentEscapeCount ++;
		if(Constants.PAB_CurrentEscapeCount >= Constants.PAB_UnitToEscape)
		{
			Constants.hasGameplayStopped = true;
			hud.gameOver();
		}
		this.Recycle();
	}
	
	public void lookAtPlayer()
	{
		transform.LookAt(playerScript.transform.position);
		transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0);
	}
	
	
	/// <summary>
	/// Sends getAlert to every object tagged enemy; each unit responds only once per life.
	/// </summary>
	private void AlertAllUnits()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		for(int i=0;i<enemies.Length;i++)
		{
			enemies[i].GetComponent<EnemyScript>().getAlert();
		}
	}

	private Transform OriginalPointTutorial; 
	/// <summary>
	/// Walks to the first point at one unit per second; AnimatePointReachedInTutorial then faces
	/// the second point and idles. The parameters hide the partollPoint and orignalPoint fields.
	/// </summary>
	public void AnimateTutorialMovement(Transform partollPoint, Transform orignalPoint)
	{
		OriginalPointTutorial = orignalPoint;
		anim.setAnimState(0);
		LeanTween.move(gameObject,partollPoint.position,Vector3.Distance(partollPoint.position,transform.position)).setOnComplete(AnimatePointReachedInTutorial);
	}
	
	private void AnimatePointReachedInTutorial()
	{
		transform.LookAt(OriginalPointTutorial.position);
		anim.setAnimState(1);
		transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0f);
		LeanTween.cancel(gameObject);
	}

}
