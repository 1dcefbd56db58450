/*
 * Builds the main menu or the level in code: the scene name goes to SceneManager, an AudioManager
 * is added for both, then the menu's buttons or the level's cameras, hero, enemies, mission and
 * UI. Each script gets its own object, and its public fields are pointed at the objects it works
 * with before the frame loop wakes it. Objects meant to appear later start inactive, and every
 * object comes from New.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The level scene, or the main menu, as the editor would save it: each script of the game on the
/// object it expects, its public fields wired. Prefabs are inactive objects; empty objects stand for art.
/// </summary>
public class GameScene {
	public PlayerScript player;
	public PlayerHealth playerHealth;
	public GameObject spinnerPrefab;
	public EnemyAI robot;
	public SpinnerThrow thrower;
	public DetectPlayer enemy;
	public GameObject enemyBody;
	public RFX4_ReplaceModelOnCollision magic;
	public HumanScript civilian;
	public GameObject block;
	public MissionPointScript mission;
	public TaskCloseScript taskClose;
	public GameController gameController;
	public UITextTypeWriter briefing;
	public Pause pause;
	public resume resume;
	public restartlevel restart;
	public playgame play;
	public quitdialogueopen quitDialogue;
	public quitgame quit;
	public moreapps moreApps;
	public sound sound;

	/// <summary>
	/// mainMenu picks the branch. The main-menu branch returns early, so every level field, such as
	/// player, the enemies and mission, stays null for it.
	/// </summary>
	public GameScene(bool mainMenu = false)
	{
		SceneManager.LoadScene(mainMenu ? "MainMenu" : "Level");
		// The clip names are all that the stub's PlayOneShot records in Engine.clipsPlayed, so
		// they are what a host reads back after a sound.
		AudioManager audio = New("AudioManager").AddComponent<AudioManager>();
		audio.source = audio.gameObject.AddComponent<AudioSource>();
		audio.buttonClip = new AudioClip { name = "button" };
		audio.punchClip = new AudioClip { name = "punch" };
		audio.typeClip = new AudioClip { name = "type" };
		if (mainMenu)
		{
			play = New("PlayButton").AddComponent<playgame>();
			quitDialogue = New("QuitDialogue").AddComponent<quitdialogueopen>();
			quitDialogue.exitdialoguebox = New("ExitDialog", active: false);
			quit = New("QuitButton").AddComponent<quitgame>();
			moreApps = New("MoreAppsButton").AddComponent<moreapps>();
			sound = New("SoundButton").AddComponent<sound>();
			sound.musicon = New("MusicOn");
			sound.musicoff = New("MusicOff", active: false);
			return;
		}

		GameObject mainCam = New("Main Camera");
		mainCam.AddComponent<Camera>();
		// The NPC camera's object starts inactive, while CameraX stays active with its Camera
		// disabled; the spinner-detection test expects that Camera enabled and the main camera
		// hidden after a slow-motion cut.
		GameObject npcCam = New("NPC Camera", active: false);
		npcCam.AddComponent<Camera>();
		GameObject cameraX = New("CameraX");
		cameraX.AddComponent<Camera>().enabled = false;

		// Tagged Player; isGrounded is set true by hand because the stub's CharacterController
		// never computes it.
		GameObject hero = New("Hero", "Player");
		hero.AddComponent<CharacterController>().isGrounded = true;
		hero.AddComponent<Animator>();
		hero.AddComponent<Rigidbody>();
		hero.AddComponent<Collider>();
		hero.AddComponent<JumpEffect>();
		player = hero.AddComponent<PlayerScript>();
		playerHealth = hero.AddComponent<PlayerHealth>();
		// One Slider serves both PlayerScript and PlayerHealth, starting at 100, so both read and
		// write the same value.
		player.healthSlider = playerHealth.healthSlider = New("HealthSlider").AddComponent<Slider>();
		player.healthSlider.value = 100f;
		player.rageSlider = New("RageSlider").AddComponent<Slider>();
		player.DamageImage = playerHealth.DamageImage = New("DamageImage").AddComponent<Image>();
		player.spinnerText = New("SpinnerText").AddComponent<Text>();
		player.punchButton = New("PunchButton");
		player.kickButton = New("KickButton");
		player.flyingButton = New("FlyButton", active: false);
		// The punch and kick colliders start disabled, so Physics.Raycast skips them until they
		// are enabled; as children of the hero they go inactive and dead with it, though their
		// positions do not follow it.
		player.punch = New("PunchCollider", parent: hero);
		player.punch.AddComponent<Collider>().enabled = false;
		player.kick = New("KickCollider", parent: hero);
		player.kick.AddComponent<Collider>().enabled = false;
		// At (0, 1, 0.5) the RayCaster has the Target at (0, 1, 4) straight ahead along +z, the
		// stub's default facing, 3.5 units away.
		player.rayCaster = New("RayCaster", parent: hero, position: new Vector3(0f, 1f, 0.5f));
		player.spinnerShooter = player.spinnerShooter2 = player.spinnerShooter3 = New("SpinnerShooter", parent: hero);
		player.leftPos = New("LeftHand", parent: hero, position: new Vector3(-0.5f, 1f, 0f)).transform;
		player.rightPos = New("RightHand", parent: hero, position: new Vector3(0.5f, 1f, 0f)).transform;
		player._effectEyesRay = New("EyesRay", active: false, parent: hero);
		player._effectPuch = New("PunchEffect", active: false, parent: hero);
		player._effectKick = New("KickEffect", active: false, parent: hero);
		player._effectFlying = New("FlyingEffect", active: false, parent: hero);
		player._effectArmShoot = New("ArmShoot", active: false);
		player.mainCam = mainCam;

		// The spinner prefab is inactive, so it gets no Awake or Update and is left out of tag
		// searches; the player's three spinner fields and the thrower all clone this one object,
		// and each clone is active.
		spinnerPrefab = player.spinner = player.spinner2 = player.spinner3 = New("Spinner", "Spinner", false);
		spinnerPrefab.AddComponent<Rigidbody>();
		spinnerPrefab.AddComponent<ParticleSystem>();
		spinnerPrefab.AddComponent<Collider>();
		SpinnerScript spinnerScript = spinnerPrefab.AddComponent<SpinnerScript>();
		spinnerScript.Camera = cameraX;
		spinnerScript.MainCamera = mainCam;
		New("Target", "Target", position: new Vector3(0f, 1f, 4f)).AddComponent<Collider>();
		// EPunch, EKick and Bullet each carry their own name as tag, plus a collider that tests
		// hand to trigger handlers; at x = 5 they lie off the hero's +z line.
		foreach (string weapon in new[] { "EPunch", "EKick", "Bullet" })
		{
			New(weapon, weapon, position: new Vector3(5f, 0f, 0f)).AddComponent<Collider>();
		}
		robot = New("RobotEnemy", "RobotEnemy", position: new Vector3(3f, 0f, 8f)).AddComponent<EnemyAI>();
		robot.gameObject.AddComponent<Collider>();
		thrower = New("Thrower", position: new Vector3(-3f, 0f, 8f)).AddComponent<SpinnerThrow>();
		thrower.spinner = spinnerPrefab;
		thrower.Captain = thrower.gameObject;
		thrower.anim = thrower.gameObject.AddComponent<Animator>();

		// The ranged enemy, tagged Surrender, starts inactive at z = 10 until the mission
		// activates it; its DetectPlayer is wired to the hero as captain and to its own agent,
		// animator and EnemyScript.
		GameObject enemyObject = New("EnemyRanged", "Surrender", false, position: new Vector3(0f, 0f, 10f));
		enemyObject.AddComponent<Collider>();
		enemy = enemyObject.AddComponent<DetectPlayer>();
		enemy.anim = enemyObject.AddComponent<Animator>();
		enemy.nav = enemyObject.AddComponent<NavMeshAgent>();
		enemy.navFollow = enemyObject.AddComponent<NavFollow>();
		enemy.enemy = enemyObject.transform;
		enemy.enemyScript = enemyObject.AddComponent<EnemyScript>();
		enemy.captain = hero;
		enemy.cc = enemyObject.AddComponent<CharacterController>();
		enemy.cc.isGrounded = true;
		SpinnerDetection detection = enemyObject.AddComponent<SpinnerDetection>();
		detection.mainCam = mainCam;
		detection.enemy = enemy.enemyScript;
		// The Body child is what the magic effect hits in the tests; a hit on it kills this enemy,
		// while a hit on the parentless Target kills nothing.
		enemyBody = New("Body", parent: enemyObject, position: enemyObject.transform.position);
		enemyBody.AddComponent<Collider>();

		magic = New("MagicEffect").AddComponent<RFX4_ReplaceModelOnCollision>();
		magic.PhysicsObjects = New("PhysicsObjects", parent: magic.gameObject);
		magic.gameObject.AddComponent<MeshRenderer>();
		magic.gameObject.AddComponent<Rigidbody>();

		civilian = New("Civilian").AddComponent<HumanScript>();
		Animator civilianAnimator = civilian.gameObject.AddComponent<Animator>();
		// Each state name maps to one HumanBehaviourScript carrying the matching enum value, so
		// the stub Animator's Play("Run") or Play("Idle") updates the civilian's currentState.
		civilianAnimator.behaviours["Idle"] = new[] { new HumanBehaviourScript { humanStates = HumanAnimationStates.HUMAN_ACTION_SET_IDLE } };
		civilianAnimator.behaviours["Run"] = new[] { new HumanBehaviourScript { humanStates = HumanAnimationStates.HUMAN_ACTION_SET_RUN } };
		block = New("Block");
		block.AddComponent<DestroyCube>();

		mission = New("MissionPoint").AddComponent<MissionPointScript>();
		mission.mainCam = mainCam;
		mission.npcCam = npcCam;
		mission.enemies = new[] { enemyObject };
		mission.Image = New("MissionImage", active: false);
		mission.youWin = New("YouWin", active: false);
		mission.Civi = New("Civi");
		mission.Civi.AddComponent<bl_MiniMapItem>().icon = New("CiviIcon");
		mission.Civi2 = New("Civi2", active: false);
		mission.Capsule = New("Capsule", active: false);
		taskClose = New("TaskCloseButton").AddComponent<TaskCloseScript>();
		taskClose.image = mission.Image;

		gameController = New("GameController").AddComponent<GameController>();
		gameController.levelFailed = New("LevelFailed", active: false);
		gameController.extraUI = new[] { player.healthSlider.gameObject, player.rageSlider.gameObject, player.punchButton, player.kickButton };

		briefing = New("Briefing").AddComponent<UITextTypeWriter>();
		briefing.Obj = New("BriefingPanel");
		briefing.txt = New("BriefingText", parent: briefing.Obj).AddComponent<Text>();
		briefing.OkButton = New("OkButton", active: false, parent: briefing.Obj);

		pause = New("PauseButton").AddComponent<Pause>();
		// The pause menu starts inactive. Resume and Restart are its children, so they are
		// inactive in hierarchy and get no frame calls until the menu shows.
		pause.pausemenu = New("PauseMenu", active: false);
		resume = New("ResumeButton", parent: pause.pausemenu).AddComponent<resume>();
		resume.pausemenu = pause.pausemenu;
		resume.levelname = "Level2";
		restart = New("RestartButton", parent: pause.pausemenu).AddComponent<restartlevel>();
	}

	/// <summary>
	/// Tag defaults to Untagged, active to true and position to the origin. Position is a world
	/// position; the parent only decides whether the child is active and alive.
	/// </summary>
	static GameObject New(string name, string tag = "Untagged", bool active = true, GameObject parent = null, Vector3 position = default)
	{
		GameObject o = new GameObject(name) { tag = tag };
		o.SetActive(active);
		o.transform.parent = parent ? parent.transform : null;
		o.transform.position = position;
		return o;
	}
}
