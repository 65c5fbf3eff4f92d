/*
 * Checks that SmoothFollow and SmoothLookAt track a target over frames, and that a FireWorkDestroy
 * object removes itself after a while.
 */
using UnityEngine;
using Xunit;

public class CameraScriptsTests : GameRun
{
	[Fact]
	public void FollowAndLookAtTurnTheCameraToTheTargetAndFireworksGo()
	{
		GameObject target = new GameObject("target");
		target.transform.position = new Vector3(0, 0, 20);
		SmoothFollow follow = new GameObject("follow").AddComponent<SmoothFollow>();
		follow.target = target.transform;
		SmoothLookAt look = new GameObject("look").AddComponent<SmoothLookAt>();
		look.target = target.transform;
		GameObject firework = new GameObject("firework");
		firework.AddComponent<FireWorkDestroy>();

		Run("wait 1");
		// With the target at z 20, the follower settles 10 behind it along z and 5 above it.
		Assert.Equal(new Vector3(0, 5, 10), follow.transform.position);
		Assert.True(Vector3.Angle(look.transform.forward, Vector3.forward) < 1f);
		target.transform.position = new Vector3(20, 0, 0);
		Run("wait 0.1");
		// Turning is smoothed: 0.1 s after the target moves the camera does not yet face it, and 2
		// s later it does.
		Assert.True(Vector3.Angle(look.transform.forward, Vector3.right) > 1f);
		Run("wait 2");
		Assert.True(Vector3.Angle(look.transform.forward, Vector3.right) < 1f);
		Assert.True(firework != null);
		Run("wait 4");
		// The firework is still there at 3.1 s but gone by 7.1 s.
		Assert.True(firework == null);
	}
}
