/*
 * Smoke-tests the scenes: each must run three simulated seconds and stay loaded, and the gameplay
 * BallMill must turn.
 */
using UnityEngine;
using Xunit;

public class SceneTests : Game
{
	[Fact]
	public void BallMillTurnsItsObjectByYEachFrame()
	{
		Load(Scenes.Gameplay);
		Transform mill = GameObject.Find("BallMill").transform;
		float before = mill.eulerAngles.y;
		// Over 0.1 s the yaw should grow by 10 degrees.
		Host.Run(0.1f);
		Assert.Equal(before + 10, mill.eulerAngles.y, 2);
	}

	[Theory]
	[InlineData(Scenes.Menu)]
	[InlineData(Scenes.Speech)]
	[InlineData(Scenes.Gameplay)]
	public void EachSceneRunsWithoutAnException(int scene)
	{
		Load(scene);
		Host.Run(3);
		Assert.Equal(scene, Host.LoadedScene);
	}
}
