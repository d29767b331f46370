/*
 * Drives one scripted run of the built level through touch axes, button taps and the A button,
 * printing player, HUD and enemy state after each step and, last, the loaded level's name.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds Scene_01 and plays the host's part through the touch controls and the A
/// button, printing each step.
/// </summary>
public static class Program
{
	static Level level;

	public static void Main()
	{
		level = Level.Build();
		World.Frame();
		Print("Scene_01 built");

		Walk(0, 1, 0.7f);
		Print("walked to the key");
		level.PressA();
		Print("took the key");

		Walk(0, 1, 0.5f);
		Print("walked on: the enemy sees the player");
		Level.Tap("RightButton");
		Print("switched to the pistol");
		// Stops after ten shots, or as soon as the enemy's AIController is destroyed and level.ai
		// tests false.
		for (int shot = 1; level.ai && shot <= 10; shot++)
		{
			Level.Tap("AttackButton");
			World.Run(0.4f);
			Print("shot " + shot);
		}

		Walk(1, 0, 0.6f);
		Print("strafed to the door");
		level.PressA();
		Console.WriteLine("level loaded: " + Application.loadedLevelName);
	}

	static void Walk(float h, float v, float seconds)
	{
		ETCInput.SetAxis("Horizontal", h);
		ETCInput.SetAxis("Vertical", v);
		World.Run(seconds);
		ETCInput.SetAxis("Horizontal", 0);
		ETCInput.SetAxis("Vertical", 0);
		// One more frame with the axes at zero, so scripts see the stop.
		World.Frame();
	}

	static void Print(string step)
	{
		GameMenu m = level.menu;
		// Only HUD objects that are active themselves are listed, by name.
		string prompts = string.Join(" ", new[] { m.useButton, m.takeButton, m.keyImage, m.energyImage, m.loadingImage }
			.Where(g => g && g.activeSelf).Select(g => g.name));
		string items = string.Join(" ", new[] { m.itemKey, m.itemKanistra, m.itemKran }.Where(g => g && g.activeSelf).Select(g => g.name));
		// An animator integer that was never set reads 0; a destroyed enemy prints gone.
		string enemy = level.enemy ? "a=" + level.enemy.GetComponent<Animator>().GetInteger("a") : "gone";
		if (level.ai)
			enemy += " health " + level.ai.aiHealth;
		Console.WriteLine($"{step,-40} player {level.player.transform.position} health {level.health.currentHealth:0} | ammo '{m.ammoText.GetComponent<Text>().text}'"
			+ $" | prompts [{prompts}] | items [{items}] | enemy {enemy} at {level.enemy?.transform.position}");
	}
}
