using System;
using UnityEngine;

/// <summary>
/// The start: stores the level to play as the level menu would, loads the level's scene, runs the frame
/// loop with the hero standing, then prints the briefing that the level typed out.
/// </summary>
public static class Program {
	public static GameScene Play(int level, bool mainMenu = false)
	{
		Engine.Reset();
		PlayerPrefs.SetInt(Constants._CurrentLevel, level);
		return new GameScene(mainMenu);
	}

	static void Main(string[] args)
	{
		GameScene scene = Play(args.Length > 0 ? int.Parse(args[0]) : 1);
		Engine.Run(12f);
		Console.WriteLine(scene.briefing.txt.text);
	}
}
