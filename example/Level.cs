using UnityEngine;

/// <summary>
/// The example's level, built in code as its scene would load: the player, the HUD, a checkpoint with
/// five guns, the tutorial intro, a soldier and a rocket enemy.
/// </summary>
public class Level
{
	const int PLAYER_LAYER = 8;
	public PlayerScript player;
	public HudScript hud;
	public CheckPointGuns checkPoint;
	public GameIntro intro;
	public EnemyScript soldier;
	public EnemyCommandoScript rocketEnemy;
	public SpawnPoint point;
	public Collider knife, airstrike;

	public static Level Load(int selectedGun, bool tutorial)
	{
		Engine.Reset();
		PlayerPrefs.SetInt("SelectedGun", selectedGun);
		PlayerPrefs.SetInt("GameTutorialShowin", tutorial ? 1 : 0);
		Constants.currentMissionType = Constants.MissionType.KillAll;
		Constants.hasGameplayStopped = Constants.soundBool = Constants.isKillShot = false;
		Constants.UNITS_IN_SCENE = Constants.totalSpawn = Constants.killBonus = Constants.kill_count_rocket = Constants.total_kill = 0;
		Constants.UnitToKill_Count = Constants.PAB_CurrentEscapeCount = 0;
		LMC.g_enemiesKilled = 0;
		LMC.g_enemyUnitsRemaining = 2;
		RunSneakSwitcher.GetInstance().EnemyCount = 2;

		Level level = new Level();
		GameObject playerObj = make("Player", new Vector3(0, 1, 0), true);
		playerObj.tag = "Player";
		playerObj.layer = PLAYER_LAYER;
		playerObj.AddComponent<Collider>().radius = 1;
		level.player = playerObj.AddComponent<PlayerScript>();
		level.player.health = 100;
		level.player.controlScript = playerObj.AddComponent<ControlScript>();
		level.player.controlScript.bloodSplat = make("BloodSplat", Vector3.zero, false);
		level.knife = make("Knife", new Vector3(0, 1, 1), true).AddComponent<Collider>();
		level.knife.gameObject.tag = "Weapon";
		level.airstrike = make("A_Explosion", new Vector3(0, 0, 5), true).AddComponent<Collider>();

		GameObject hudObj = make("Hud", Vector3.zero, true);
		hudObj.tag = "Hud";
		level.hud = hudObj.AddComponent<HudScript>();
		level.hud.cameraEffect = make("CameraEffect", Vector3.zero, false);
		level.hud.newUnitScreen = make("NewUnitScreen", Vector3.zero, false);
		level.hud.distanceShotScreen = make("DistanceShotScreen", Vector3.zero, false);
		level.hud.gameOverScreen = make("GameOverScreen", Vector3.zero, false);
		level.hud.switchHandler = hudObj.AddComponent<SwitchHandler>();
		level.hud.switchHandler.levelCompleteScreen = make("LevelCompleteScreen", Vector3.zero, false);

		GameObject checkPointObj = make("CheckPoint", new Vector3(5, 0, 5), false);
		level.checkPoint = checkPointObj.AddComponent<CheckPointGuns>();
		level.checkPoint.Gun1 = make("Gun1", Vector3.zero, true);
		level.checkPoint.Gun2 = make("Gun2", Vector3.zero, true);
		level.checkPoint.Gun3 = make("Gun3", Vector3.zero, true);
		level.checkPoint.Gun4 = make("Gun4", Vector3.zero, true);
		level.checkPoint.Gun5 = make("Gun5", Vector3.zero, true);

		GameObject introObj = make("GameIntro", Vector3.zero, false);
		level.intro = introObj.AddComponent<GameIntro>();
		level.intro.screen1 = make("Hint1", Vector3.zero, false);
		level.intro.screen2 = make("Hint2", Vector3.zero, false);
		level.intro.screen3 = make("Hint3", Vector3.zero, false);
		level.intro.moveJoystick = make("MoveJoystick", Vector3.zero, true).AddComponent<CNJoystick>();
		level.intro.rotateJoyStick = make("RotateJoystick", Vector3.zero, true).AddComponent<CNJoystick>();
		level.intro.fireButton = make("FireButton", Vector3.zero, true).AddComponent<tk2dButton>();
		level.intro.fireButton.enabled = false;

		level.point = make("SpawnPoint", new Vector3(0, 0, 20), true).AddComponent<SpawnPoint>();
		level.soldier = enemy<EnemyScript>("Soldier", new Vector3(0, 0, 20));
		level.soldier.unitId = LMC.UnitId.SOLDIER;
		level.soldier.fireDamage = 2;
		level.rocketEnemy = enemy<EnemyCommandoScript>("RocketEnemy", new Vector3(15, 0, 0));
		level.rocketEnemy.unitId = LMC.UnitId.COMMANDO;
		level.rocketEnemy.fireRate = 3;
		level.rocketEnemy.fireDamage = 10;
		level.rocketEnemy.fireDistance = 12;
		level.rocketEnemy.gunObject = make("RocketGun", Vector3.zero, true);

		checkPointObj.SetActive(true);
		introObj.SetActive(true);
		return level;
	}

	static GameObject make(string name, Vector3 position, bool active)
	{
		GameObject obj = new GameObject(name);
		obj.transform.position = position;
		obj.SetActive(active);
		return obj;
	}

	static T enemy<T>(string name, Vector3 position) where T : EnemyScript, new()
	{
		GameObject obj = make(name, position, true);
		obj.tag = "enemy";
		obj.AddComponent<Collider>();
		obj.AddComponent<Rigidbody>();
		obj.AddComponent<NavMeshAgent>();
		obj.AddComponent<Animator>();
		obj.AddComponent<HealthScript>().renderObject = make(name + "HealthBar", position, true);
		obj.GetComponent<HealthScript>().renderObject.AddComponent<Renderer>();
		T script = obj.AddComponent<T>();
		script.anim = obj.AddComponent<SoldierAnimScript>();
		script.deathSound = obj.AddComponent<AudioSource>();
		script.secondaryDeathSound = obj.AddComponent<AudioSource>();
		script.stepsSound = obj.AddComponent<AudioSource>();
		script.layerMask = 1 << PLAYER_LAYER;
		script.firePosition = obj.transform;
		script.MuzzleFlash = make(name + "MuzzleFlash", position, false);
		script.Head = make(name + "Head", position, true);
		script.fireRate = 1;
		script.startDelay = 0.5F;
		script.recycleDelay = 2;
		return script;
	}

	/// <summary>
	/// The level's pool spawns its two enemies.
	/// </summary>
	public void spawn()
	{
		soldier.onSpawn(40, 2.5F, false, null, point);
		rocketEnemy.onSpawn(50, 9, false, null, null);
		rocketEnemy.onSpawn();
		Debug.Log("Spawned " + Constants.UNITS_IN_SCENE + " enemies");
	}

	/// <summary>
	/// Plays the level through, sending what the player's controls and the physics would.
	/// </summary>
	public void play()
	{
		spawn();
		foreach(GameObject gun in new GameObject[] { checkPoint.Gun1, checkPoint.Gun2, checkPoint.Gun3, checkPoint.Gun4, checkPoint.Gun5 })
		{
			if(gun.activeSelf)
				Debug.Log("Checkpoint shows " + gun.name);
		}
		Engine.Run(3);
		intro.gameObject.SendMessage("setScreen1False");
		Engine.Run(7);
		intro.gameObject.SendMessage("setScreen2False");
		Engine.Run(3);
		intro.screen3.SetActive(true);
		intro.setScreen3();
		soldier.gameObject.SendMessage("OnTriggerEnter", knife);
		Debug.Log("Knife hit the soldier, health " + soldier.health);
		Engine.Run(2);
		soldier.gameObject.SendMessage("OnTriggerEnter", airstrike);
		rocketEnemy.gameObject.SendMessage("OnTriggerEnter", airstrike);
		Debug.Log("Airstrike: soldier health " + soldier.health + ", rocket enemy health " + rocketEnemy.health + ", killed " + LMC.g_enemiesKilled);
		Engine.Run(15);
	}
}
