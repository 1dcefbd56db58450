/*
 * Exercises the player hero in a freshly loaded level: each test calls Load, then drives input
 * axes, direct calls, animation event messages, triggers and collisions, steps the engine with
 * Frame or Run, and checks animator flags, UI objects, health, cameras and time scale. Tests read
 * shared static state such as Time.timeScale, AudioListener.pause and the recorded clip list,
 * which is why the assembly disables parallel test runs. ThrowRules calls Load twice, and every
 * other test calls it once.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests {
	// Loads the level as the start does and lets its first frames run.
	public static GameScene Load(int level = 1, bool mainMenu = false)
	{
		GameScene scene = Program.Play(level, mainMenu);
		// The 0.1 run lets the scene's start-up frames happen before a test reads state, so the
		// later timings in these tests count from after it.
		Engine.Run(0.1f);
		return scene;
	}

	static Animator Anim(Component c) => c.GetComponent<Animator>();

	[Fact]
	public void JoystickRunsTurnsAndJumps()
	{
		GameScene s = Load();
		Animator anim = Anim(s.player);
		// Each axis change is followed by a single Frame, so every assertion shows that one frame
		// is enough for the animator to take up the new direction.
		ETCInput.SetAxis("Vertical", 1f);
		Engine.Frame();
		Assert.True(anim.GetBool("Run"));
		ETCInput.SetAxis("Vertical", 0f);
		ETCInput.SetAxis("Horizontal", 1f);
		Engine.Frame();
		Assert.True(anim.GetBool("TurnRight"));
		ETCInput.SetAxis("Horizontal", -1f);
		Engine.Frame();
		Assert.True(anim.GetBool("TurnLeft"));
		// Setting Horizontal back to zero must clear both turn flags, not only the last one set.
		ETCInput.SetAxis("Horizontal", 0f);
		Engine.Frame();
		Assert.False(anim.GetBool("TurnLeft") || anim.GetBool("TurnRight"));

		// isGrounded is set directly on the controller to fake leaving the ground and landing:
		// airborne raises Jump and shows the flying button, and landing clears both.
		s.player.cc.isGrounded = false;
		Engine.Frame();
		Assert.True(anim.GetBool("Jump") && s.player.flyingButton.activeSelf);
		s.player.cc.isGrounded = true;
		Engine.Frame();
		Assert.False(anim.GetBool("Jump") || s.player.flyingButton.activeSelf);
		// After the load's 0.1 and six more frames, timer must exceed 0.1. The spinner text shows
		// the starting count of 15, which one throw lowers to 14 further down.
		Assert.True(s.player.timer > 0.1f);
		Assert.Equal("15", s.player.spinnerText.text);
	}

	[Fact]
	public void DeadHeroInTheAirGetsNoJump()
	{
		GameScene s = Load();
		// 100 damage kills the hero from full health, and after death leaving the ground must
		// neither start a jump nor show the flying button.
		s.player.takeDamage(100, Vector3.down);
		s.player.cc.isGrounded = false;
		Engine.Frame();
		Assert.False(Anim(s.player).GetBool("Jump") || s.player.flyingButton.activeSelf);
	}

	[Fact]
	public void MeleeButtonsAndAnimationEvents()
	{
		GameScene s = Load();
		Animator anim = Anim(s.player);
		s.player.Punch();
		s.player.Kick();
		s.player.playerAction();
		// triggers records the calls in order, so playerAction is shown to fire a second Punch.
		Assert.Equal(new[] { "Punch", "Kick", "Punch" }, anim.triggers);
		s.player.Jump();
		Assert.True(anim.GetBool("Jump"));
		Assert.False(s.player.punchButton.activeSelf || s.player.kickButton.activeSelf);

		GameObject hero = s.player.gameObject;
		// These are animation event names sent as messages: the On set enables the punch and kick
		// colliders and effects, and the Off set below disables them again.
		foreach (string e in new[] { "CollisionOn", "CollisionOnK", "OnPunchEffectEnable", "OnKickEffectEnable" })
		{
			hero.SendMessage(e);
		}
		hero.SendMessage("OnEyeEffect", true);
		hero.SendMessage("OnAryShooting", true);
		Assert.True(s.player.punch.GetComponent<Collider>().enabled && s.player.kick.GetComponent<Collider>().enabled);
		Assert.True(s.player._effectPuch.activeSelf && s.player._effectKick.activeSelf && s.player._effectEyesRay.activeSelf);
		Assert.True(anim.GetBool("ArmShooting"));
		foreach (string e in new[] { "CollisionOff", "CollisionOffK", "OnPunchEffectDisable", "OnKickEffectDisable" })
		{
			hero.SendMessage(e);
		}
		Assert.False(s.player.punch.GetComponent<Collider>().enabled || s.player.kick.GetComponent<Collider>().enabled);
		Assert.False(s.player._effectPuch.activeSelf || s.player._effectKick.activeSelf);

		// Each side shot spawns an ArmShoot clone at x -0.5 for left and 0.5 for right. The clone
		// is destroyed on each pass so that the next Find returns the new shot, not the old one.
		foreach ((string e, float x) in new[] { ("OnLeftShoot", -0.5f), ("OnRightShoot", 0.5f) })
		{
			hero.SendMessage(e);
			GameObject shot = GameObject.Find("ArmShoot(Clone)");
			Assert.Equal(x, shot.transform.position.x);
			Object.Destroy(shot);
		}
		hero.SendMessage("downForce");
		Assert.True(hero.GetComponent<Rigidbody>().velocity.y < 0f);
	}

	[Fact]
	public void HitsAndDamageLowerHealthUntilTheFailScreen()
	{
		GameScene s = Load();
		GameObject hero = s.player.gameObject;
		Assert.Equal(100, s.playerHealth.currentHealth);
		// From 100 health, enemy punch, enemy kick and bullet together bring the slider to 85, a
		// total of 15. Only two punch clips are recorded for the three hits.
		hero.SendMessage("OnTriggerEnter", GameObject.Find("EPunch").GetComponent<Collider>());
		hero.SendMessage("OnTriggerEnter", GameObject.Find("EKick").GetComponent<Collider>());
		hero.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Bullet")));
		Assert.Equal(85f, s.player.healthSlider.value);
		Assert.Equal("Hitimpact", Anim(s.player).state);
		Assert.Equal(new[] { "punch", "punch" }, Engine.clipsPlayed);
		// 85 more damage takes health from 85 to 0, setting the death flag and the Death animator
		// bool.
		s.player.takeDamage(85, Vector3.down);
		Assert.True(s.player.isPlayerDeath && Anim(s.player).GetBool("Death"));
		// The fail screen is still hidden 5.4 after death and shown by 5.6, which bounds its delay
		// between those two times.
		Engine.Run(5.4f);
		Assert.False(s.gameController.levelFailed.activeSelf);
		Engine.Run(0.2f);
		Assert.True(s.gameController.levelFailed.activeSelf);
	}

	[Fact]
	public void HitsAfterDeathAreIgnoredAndFailOnce()
	{
		GameScene s = Load();
		Collider ePunch = GameObject.Find("EPunch").GetComponent<Collider>();
		// The 25 punches drive health to 0, and the slider holds at 0 instead of going below it.
		for (int i = 0; i < 25; i++)
		{
			s.player.gameObject.SendMessage("OnTriggerEnter", ePunch);
		}
		Assert.Equal(0f, s.player.healthSlider.value);
		Assert.True(AudioListener.pause);
		Engine.Run(5.6f);
		// With the fail screen hidden by hand, another 6 must not bring it back, showing that the
		// extra hits after death did not schedule it again.
		s.gameController.levelFailed.SetActive(false);
		Engine.Run(6f);
		Assert.False(s.gameController.levelFailed.activeSelf);
	}

	[Fact]
	public void BulletDeathHidesExtraUISkippingNullSlots()
	{
		GameScene s = Load();
		// The null slot between the two buttons must be skipped when the extra UI is hidden.
		s.gameController.extraUI = new[] { s.player.punchButton, null, s.player.kickButton };
		// With health at 5, one bullet kills. The extra UI is still shown at 2.9 and hidden by
		// 3.1, and the fail screen is up by 5.7.
		s.player.currentHealth = 5;
		s.player.gameObject.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Bullet")));
		Engine.Run(2.9f);
		Assert.True(s.player.punchButton.activeSelf);
		Engine.Run(0.2f);
		Assert.False(s.player.punchButton.activeSelf || s.player.kickButton.activeSelf);
		Engine.Run(2.6f);
		Assert.True(s.gameController.levelFailed.activeSelf);
	}

	[Fact]
	public void ThrowAtTargetSpendsASpinnerAndCutsToCameraX()
	{
		GameScene s = Load();
		Camera cameraX = GameObject.Find("CameraX").GetComponent<Camera>();
		// animate only fires the Throw trigger, so the Throw message is then sent by hand in place
		// of the animation event.
		s.player.animate();
		Assert.Equal(new[] { "Throw" }, Anim(s.player).triggers);
		s.player.gameObject.SendMessage("Throw");
		// One throw lowers the count from 15 to 14 and leaves three Spinner-tagged bodies moving
		// at 2 along z. It also cuts to CameraX with the main camera off and time slowed to 0.2.
		Assert.Equal(14f, s.player.spinnerNumber);
		GameObject[] spinners = GameObject.FindGameObjectsWithTag("Spinner");
		Assert.Equal(3, spinners.Length);
		Assert.All(spinners, o => Assert.Equal(2f, o.GetComponent<Rigidbody>().velocity.z));
		Assert.True(cameraX.enabled && !s.player.mainCam.activeSelf);
		Assert.Equal(0.2f, Time.timeScale);
		Engine.Run(5.2f);
		Assert.True(!cameraX.enabled && s.player.mainCam.activeSelf);
	}

	[Fact]
	public void ThrowRules()
	{
		GameScene s = Load();
		s.player.gameObject.SendMessage("Throw");
		Engine.Run(5.2f);
		// A second throw after the first cut has ended cuts to CameraX again.
		s.player.gameObject.SendMessage("Throw");
		Assert.True(GameObject.Find("CameraX").GetComponent<Camera>().enabled && !s.player.mainCam.activeSelf);

		s = Load();
		// With the Target disabled, a throw sets time scale to 0.8 and keeps the main camera, so
		// there is no cut.
		GameObject.Find("Target").SetActive(false);
		s.player.gameObject.SendMessage("Throw");
		Assert.Equal(0.8f, Time.timeScale);
		Assert.True(s.player.mainCam.activeSelf);
		// With no spinners left, animate fires no trigger.
		s.player.spinnerNumber = 0;
		s.player.animate();
		Assert.Empty(Anim(s.player).triggers);
	}
}
