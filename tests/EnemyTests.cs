/*
 * Exercises enemies, spinners, the mission, the magic effect, the block and the civilian in the
 * level scene that PlayerTests.Load builds. Time moves only through Engine.Run and Engine.Frame,
 * at 0.02 s a frame. Collisions and triggers are delivered by hand with SendMessage, since the
 * stub engine raises none of them. The null assertions rely on a destroyed object comparing equal
 * to null through the stub's Object operators.
 */
using UnityEngine;
using Xunit;

public class EnemyTests {
	static GameScene Load() => PlayerTests.Load();

	static Collider ColliderOf(string name) => GameObject.Find(name).GetComponent<Collider>();

	[Fact]
	public void SpinnerDamagesRobotThenIsRemovedAndTimeRuns()
	{
		GameScene s = Load();
		// Deactivating Target takes it out of Engine.Live, so no Physics.Raycast can hit it while
		// the spinner flies.
		GameObject.Find("Target").SetActive(false);
		s.player.gameObject.SendMessage("Throw");
		Engine.Run(0.1f);
		// Tag search lists live objects in creation order and skips the inactive prefab, so
		// spinners[0] is the first clone thrown.
		GameObject[] spinners = GameObject.FindGameObjectsWithTag("Spinner");
		spinners[0].SendMessage("OnCollisionEnter", new Collision(s.robot.gameObject));
		Assert.True(s.robot == null);
		Assert.True(spinners[0].GetComponent<ParticleSystem>().isPlaying);
		Engine.Run(0.7f);
		Assert.True(spinners[0] == null && spinners[1] != null);
		Assert.Equal(1f, Time.timeScale);
		Engine.Run(2.5f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Spinner"));
	}

	[Fact]
	public void SpinnerDetectionCutsOnlyForSpinnersOnLiveEnemies()
	{
		GameScene s = Load();
		GameObject enemy = s.enemy.gameObject;
		enemy.SetActive(true);
		// Neither a non-spinner collider nor a spinner on a dead enemy may cut to slow motion, so
		// the time scale stays 1 and the main camera stays active.
		enemy.SendMessage("OnTriggerEnter", ColliderOf("EPunch"));
		s.enemy.enemyScript.death = true;
		enemy.SendMessage("OnTriggerEnter", s.spinnerPrefab.GetComponent<Collider>());
		Assert.Equal(1f, Time.timeScale);
		Assert.True(s.player.mainCam.activeSelf);
		s.enemy.enemyScript.death = false;
		s.player.gameObject.SendMessage("Throw");
		// 5.2 s is 260 frames. After that, the live clone's collider is handed over while the
		// enemy lives, which cuts to slow motion at 0.2.
		Engine.Run(5.2f);
		enemy.SendMessage("OnTriggerEnter", ColliderOf("Spinner(Clone)"));
		Assert.Equal(0.2f, Time.timeScale);
		Assert.True(GameObject.Find("CameraX").GetComponent<Camera>().enabled && !s.player.mainCam.activeSelf);
	}

	[Fact]
	public void EnemyChasesTheHeroThenPunchesEveryThreeSeconds()
	{
		GameScene s = Load();
		s.player.transform.position = new Vector3(0.5f, 0f, 0f);
		s.enemy.gameObject.SetActive(true);
		Engine.Frame();
		Assert.Equal(s.player.transform.position, s.enemy.nav.destination);
		StayNearHero(s, 0.6f);
		Assert.True(s.enemy.anim.GetBool("Run"));
		// Starting from z = 10, after 0.6 s near the hero the enemy is running and has moved 5 to
		// 7 units.
		Assert.InRange(s.enemy.transform.position.z, 3f, 5f);
		StayNearHero(s, 4.4f);
		// Staying near for 5 s in all yields exactly two Punch triggers.
		Assert.Equal(new[] { "Punch", "Punch" }, s.enemy.anim.triggers);
	}

	[Fact]
	public void DeadEnemyNeitherChasesNorPunches()
	{
		GameScene s = Load();
		s.enemy.gameObject.SetActive(true);
		s.enemy.enemyScript.death = true;
		Engine.Frame();
		StayNearHero(s, 2f);
		Assert.False(s.enemy.anim.GetBool("Run"));
		Assert.Empty(s.enemy.anim.triggers);
		Assert.Equal(10f, s.enemy.transform.position.z);
	}

	static void StayNearHero(GameScene s, float seconds)
	{
		// Sends OnTriggerStay with the hero's collider before each frame; 2 s gives 2 / 0.02 = 100
		// frames.
		for (int i = 0; i < seconds / Engine.frameLength; i++)
		{
			s.enemy.gameObject.SendMessage("OnTriggerStay", s.player.GetComponent<Collider>());
			Engine.Frame();
		}
	}

	[Fact]
	public void ThrowerAnimatesAndThrowsASpinner()
	{
		GameScene s = Load();
		s.thrower.animate();
		Assert.Equal(new[] { "Throw" }, s.thrower.anim.triggers);
		s.thrower.gameObject.SendMessage("Throw");
		GameObject shot = GameObject.Find("Spinner(Clone)");
		Assert.Equal(s.thrower.transform.position, shot.transform.position);
		Assert.Equal(1f, shot.GetComponent<Rigidbody>().velocity.z);
	}

	[Fact]
	public void MissionWakesEnemiesAndIsWonOnceNoneIsLeft()
	{
		GameScene s = Load();
		MissionPointScript m = s.mission;
		GameObject youWin = m.youWin;
		m.gameObject.SendMessage("OnTriggerEnter", s.player.GetComponent<Collider>());
		Assert.True(m.npcCam.activeSelf && !m.mainCam.activeSelf && m.Image.activeSelf);
		// After 4.1 s the view is back on the main camera and the inactive enemy has been
		// activated, so one enemy is counted.
		Engine.Run(4.1f);
		Assert.True(m.mainCam.activeSelf && !m.npcCam.activeSelf && s.enemy.gameObject.activeSelf);
		Assert.Equal(1, m.enemyCount);
		s.magic.gameObject.SendMessage("OnCollisionEnter", new Collision(s.enemyBody));
		// EnemyScript.MagicDeath destroys the enemy 3 s after the hit, so after 3.1 s no
		// Surrender-tagged enemy is left and the count is 0.
		Engine.Run(3.1f);
		Assert.Equal(0, m.enemyCount);
		Assert.True(m.Civi2.activeSelf && m.Capsule.activeSelf && !youWin.activeSelf);
		Engine.Run(2f);
		// Two seconds later the win screen shows and the civilian's minimap icon is gone.
		Assert.True(youWin.activeSelf);
		Assert.Null(GameObject.Find("CiviIcon"));
		Engine.Run(2f);
		Assert.True(m == null && !youWin.activeSelf);
	}

	[Fact]
	public void MissionIgnoresAnyoneButThePlayer()
	{
		GameScene s = Load();
		s.mission.gameObject.SendMessage("OnTriggerEnter", ColliderOf("EPunch"));
		Engine.Run(4.1f);
		Assert.True(s.mission.mainCam.activeSelf && !s.mission.npcCam.activeSelf && !s.enemy.gameObject.activeSelf);
	}

	[Fact]
	public void MagicKillsAnEnemyRangedOnFirstHitAndResetsOnEnable()
	{
		GameScene s = Load();
		s.magic.gameObject.SendMessage("OnCollisionEnter", new Collision(s.enemyBody));
		Rigidbody rb = s.magic.GetComponent<Rigidbody>();
		Assert.True(s.magic.PhysicsObjects.activeSelf && rb.isKinematic && !rb.detectCollisions);
		Assert.False(s.magic.GetComponent<MeshRenderer>().enabled);
		Assert.True(s.enemy.enemyScript.death && s.enemy.anim.GetBool("Death"));
		Engine.Run(3.1f);
		Assert.True(s.enemy == null);

		// A frame with the object inactive lets Engine.Frame record it as off. Reactivating it
		// then makes the next frame call OnEnable again, which restores the effect.
		s.magic.gameObject.SetActive(false);
		Engine.Frame();
		s.magic.gameObject.SetActive(true);
		Engine.Frame();
		Assert.True(!s.magic.PhysicsObjects.activeSelf && !rb.isKinematic && rb.detectCollisions);
		Assert.True(s.magic.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void MagicHitOnAnObjectWithoutParentKillsNothing()
	{
		GameScene s = Load();
		s.magic.gameObject.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Target")));
		Assert.True(s.magic.PhysicsObjects.activeSelf);
		Assert.False(s.enemy.enemyScript.death);
	}

	[Fact]
	public void BlockRemovesItselfAfterThreeAndAHalfSeconds()
	{
		GameScene s = Load();
		// 3.3 s (165 frames) leaves the block in place; 0.2 s more reaches 3.5 s and removes it.
		Engine.Run(3.3f);
		Assert.True(s.block != null);
		Engine.Run(0.2f);
		Assert.True(s.block == null);
	}

	[Fact]
	public void CivilianStateFollowsTheAnimator()
	{
		GameScene s = Load();
		Animator anim = s.civilian.GetComponent<Animator>();
		anim.Play("Run");
		Assert.Equal(HumanAnimationStates.HUMAN_ACTION_SET_RUN, s.civilian.currentState);
		anim.Play("Idle");
		Assert.Equal(HumanAnimationStates.HUMAN_ACTION_SET_IDLE, s.civilian.currentState);
	}
}
