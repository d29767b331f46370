using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
	[Fact]
	public void TouchAxesMoveTurnAndPitchThePlayer()
	{
		World.Reset("Scene_01");
		GameObject player = new GameObject("FPSPlayer") { tag = "Player" };
		player.AddComponent<AudioSource>();
		FPSController fps = player.AddComponent<FPSController>();
		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		cam.transform.parent = player.transform;
		cam.transform.localPosition = new Vector3(0, 0.871f, 0);
		ETCInput.SetAxis("Vertical", 1);
		ETCInput.SetAxis("Mouse X", 1);
		ETCInput.SetAxis("Mouse Y", 10);

		World.Run(1);

		Assert.Equal(12, fps.rotateSpeed);
		Assert.InRange(player.transform.position.magnitude, 4.8f, 5f);
		Vector3 f = player.transform.forward;
		Assert.InRange(MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg, 11.5f, 12f);
		Assert.Equal(45, MathF.Asin(cam.transform.forward.y) * Mathf.Rad2Deg, 1);
		Assert.False(fps.s);
	}
}
