/*
 * Checks the level briefing typewriter, the pause, resume and restart buttons, and the main menu
 * buttons on scenes built by PlayerTests.Load. Results are read from the engine's recorded scene,
 * URL, quit flag and clips, and from PlayerPrefs, Time.timeScale and AudioListener.pause.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UiTests {
	[Fact]
	public void BriefingTypesTheLevelTextWithSoundThenOffersOk()
	{
		GameScene s = PlayerTests.Load(1);
		UITextTypeWriter b = s.briefing;
		// After 0.5 only the first letter is typed, and 10 more finishes the text. A type clip
		// plays for each character, so the clip count equals the text length.
		Engine.Run(0.5f);
		Assert.Equal("W", b.txt.text);
		Engine.Run(10f);
		Assert.StartsWith("Welcome panther stickman hero,", b.txt.text);
		Assert.True(b.OkButton.activeSelf);
		Assert.Equal(b.txt.text.Length, Engine.clipsPlayed.Count(c => c == "type"));
		b.OkClick();
		Assert.False(b.Obj.activeSelf);
		s.mission.Image.SetActive(true);
		s.taskClose.close();
		Assert.False(s.mission.Image.activeSelf);
	}

	[Fact]
	public void LevelWithoutBriefingHidesThePanel()
	{
		// Level 0 has no briefing, so the panel is hidden and the text stays empty even as time
		// passes.
		GameScene s = PlayerTests.Load(0);
		Assert.False(s.briefing.Obj.activeSelf);
		Engine.Run(1f);
		Assert.Equal("", s.briefing.txt.text);
	}

	[Fact]
	public void PauseFreezesTimeUntilResumedOrRestarted()
	{
		GameScene s = PlayerTests.Load();
		s.pause.OnMouseDown();
		Assert.True(Time.timeScale == 0f && AudioListener.pause && s.pause.pausemenu.activeSelf);
		Engine.Run(5f);
		// The block object must survive 5 of engine time while time scale is 0.
		Assert.True(s.block != null);
		s.resume.OnMouseDown();
		Assert.True(Time.timeScale == 1f && !AudioListener.pause && !s.pause.pausemenu.activeSelf);
		s.pause.OnMouseDown();
		// Restart must undo the pause's time scale and audio pause before it loads the Level
		// scene.
		s.restart.OnMouseDown();
		Assert.True(Time.timeScale == 1f && !AudioListener.pause);
		Assert.Equal("Level", Engine.scene);
		s.resume.nextlevel();
		Assert.Equal("Level2", PlayerPrefs.GetString("savedlevel"));
		Assert.Equal("Level_selection", Engine.scene);
		// The five button clips match the five button calls: pause, resume, pause, restart and
		// nextlevel.
		Assert.Equal(5, Engine.clipsPlayed.Count(c => c == "button"));
	}

	[Fact]
	public void MainMenuButtons()
	{
		GameScene s = PlayerTests.Load(mainMenu: true);
		// Holding Escape on the main menu opens the quit dialogue and plays exactly one button
		// clip.
		Input.keysHeld.Add(KeyCode.Escape);
		Engine.Run(0.1f);
		Assert.True(s.quitDialogue.exitdialoguebox.activeSelf);
		Assert.Equal(new[] { "button" }, Engine.clipsPlayed);
		s.play.OnMouseDown();
		Assert.Equal("Mode Selection", Engine.scene);
		s.moreApps.OnMouseDown();
		Assert.Equal(UserPreferences.moreAppsLink, Engine.openedURL);
		s.quit.exitgame();
		Assert.True(Engine.quit);
		s.sound.soundoff();
		Assert.True(PlayerPrefs.GetInt("sound") == 0 && AudioListener.pause && s.sound.musicoff.activeSelf && !s.sound.musicon.activeSelf);
		s.sound.soundon();
		Assert.True(PlayerPrefs.GetInt("sound") == 1 && !AudioListener.pause && s.sound.musicon.activeSelf && !s.sound.musicoff.activeSelf);
	}
}
