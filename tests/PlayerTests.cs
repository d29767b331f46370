/*
 * Checks movement, turning, falling, regeneration, the damage sound and death on a built level.
 * Input goes in through ETCInput or Input.axes, and the effects are read after simulated seconds.
 * The assembly attribute makes xUnit run every test one at a time, since they share PlayerPrefs,
 * Time.timeScale, AudioListener.volume and the loaded scene.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
	[Fact]
	public void TouchAxesMoveTurnAndPitchThePlayer()
	{
		Level l = Level.Build();
		// Forward 1 and Mouse X 1 held for 1 s at the touch rotateSpeed of 12 give an 11.5 to 12
		// degree turn and 4.8 to 5 units of travel. Mouse Y 10 pitches the camera to 45 degrees.
		ETCInput.SetAxis("Vertical", 1);
		ETCInput.SetAxis("Mouse X", 1);
		ETCInput.SetAxis("Mouse Y", 10);

		World.Run(1);

		Assert.Equal(12, l.fps.rotateSpeed);
		Assert.InRange(l.player.transform.position.magnitude, 4.8f, 5f);
		Vector3 f = l.player.transform.forward;
		Assert.InRange(MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg, 11.5f, 12f);
		Assert.Equal(45, MathF.Asin(l.cam.transform.forward.y) * Mathf.Rad2Deg, 1);
		Assert.False(l.fps.s);
		Assert.Contains(l.player.GetComponent<AudioSource>().played, c => c.name == "footstep");
		Assert.Equal(10, l.player.GetComponent<InputManager>().mouseY);
	}

	[Fact]
	public void WithoutInputThePlayerFallsToTheGroundAndKeepsItsSettings()
	{
		World.Reset("Scene_01");
		PlayerPrefs.SetFloat("RotateSpeed", 30);
		PlayerPrefs.SetFloat("AudioVolume", 0.4f);
		// The prefs set after the reset survive this build. With no input the player drops from y
		// 2 to the ground, plays no sound and uses rotateSpeed 30 and volume 0.4.
		Level l = Level.Build(reset: false);
		l.player.transform.position = new Vector3(0, 2, 0);

		World.Run(1);

		Assert.Equal(0, l.player.transform.position.y);
		Assert.True(l.fps.s);
		Assert.Empty(l.player.GetComponent<AudioSource>().played);
		Assert.Equal(30, l.fps.rotateSpeed);
		Assert.Equal(0.4f, AudioListener.volume);
	}

	[Fact]
	public void OnTheEditorUnityAxesDriveAtTheInspectorSpeed()
	{
		Level l = Level.Build();
		// On the editor platform, Mouse X from Input.axes turns the player about 55 degrees in 1
		// s. The touch Vertical axis is ignored, so the player stays put.
		Application.platform = RuntimePlatform.WindowsEditor;
		Input.axes["Mouse X"] = 1;
		ETCInput.SetAxis("Vertical", 1);

		World.Run(1);

		Assert.Equal(55, l.fps.rotateSpeed);
		Assert.Equal(0, l.player.transform.position.magnitude, 3);
		Vector3 f = l.player.transform.forward;
		Assert.InRange(MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg, 53, 55);
	}

	[Fact]
	public void DamageWaitsThenRegeneratesAndDrawsTheOverlay()
	{
		Level l = Level.Build();
		World.Frame();
		// 30 damage leaves 70 with no regeneration for 4.9 s, with the overlay drawn at alpha 0.3.
		// The next 2.1 s add 1.5, which is 2 s at 0.75 a second.
		l.health.ApplyDamage(30);
		World.Run(4.9f);
		Assert.Equal(70, l.health.currentHealth);
		Assert.Equal(0.3f, GUI.draws.Single(d => d.texture == l.health.damageTexture).color.a, 3);

		World.Run(2.1f);
		Assert.Equal(71.5f, l.health.currentHealth, 1);
	}

	[Theory]
	[InlineData(0, 0.75f)]
	[InlineData(1, 0.55f)]
	[InlineData(2, 0f)]
	public void RegenerationRateFollowsTheMode(int mode, float perSecond)
	{
		// After 50 damage and 7 s, only the last 2 s regenerate, so mode 0 ends at 51.5, mode 1 at
		// 51.1 and mode 2 stays at 50.
		World.Reset("Scene_01");
		PlayerPrefs.SetInt("mode", mode);
		Level l = Level.Build(reset: false);
		l.health.ApplyDamage(50);
		World.Run(7);
		Assert.Equal(50 + 2 * perSecond, l.health.currentHealth, 1);
	}

	[Fact]
	public void TheDamageSoundPlaysAtMostOncePerHalfSecond()
	{
		Level l = Level.Build();
		World.Frame();
		AudioSource a = l.player.GetComponent<AudioSource>();
		// Two hits a frame apart play one damage sound, and a hit 0.6 s later plays a second.
		l.health.ApplyDamage(5);
		World.Frame();
		l.health.ApplyDamage(5);
		Assert.Single(a.played, c => c.name == "damage");
		World.Run(0.6f);
		l.health.ApplyDamage(5);
		Assert.Equal(2, a.played.Count(c => c.name == "damage"));
	}

	[Fact]
	public void DeathSlidesTheCameraThenShowsGameOverOnce()
	{
		Level l = Level.Build();
		World.Frame();
		AudioSource a = l.player.GetComponent<AudioSource>();
		// The second fatal hit adds no second die sound. The camera slides down during the first
		// 0.5 s. By 1.6 s health is reset to 100 and game over shows without continue, with time
		// and sound stopped.
		l.health.ApplyDamage(150);
		l.health.ApplyDamage(150);
		World.Run(0.5f);
		Assert.Single(a.played, c => c.name == "die");
		Assert.InRange(l.cam.transform.localPosition.y, 0.01f, 0.5f);
		Assert.False(l.menu.gameOverPanel.activeSelf);

		World.Run(1.1f);
		Assert.Equal(100, l.health.currentHealth);
		Assert.True(l.menu.gameOverPanel.activeSelf);
		Assert.False(l.menu.continueButton.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
	}
}
