using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
	[Fact]
	public void TouchAxesMoveTurnAndPitchThePlayer()
	{
		Level l = Level.Build();
		GameObject player = l.player, cam = l.cam;
		FPSController fps = l.fps;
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
