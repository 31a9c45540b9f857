// The Run and Path scenes, PenguinAnimation, ColorPingPong, RageCamera, GizmoScript and GuiX.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OtherScenesTests
{
	[Fact]
	public void RunStopsOnPressFlipsAtSwitchesStopsAtTheObstacleAndRestarts()
	{
		Play.Fresh("Run");
		PlayerRun run = GameObject.Find("Runner").GetComponent<PlayerRun>();
		Transform obstacle = GameObject.Find("Obstacle").transform;
		Play.Do("frames 10");
		float z = run.transform.position.z;
		// After 10 frames the runner is at z 4.4. Holding the mouse down stops it, and releasing
		// sets it going again.
		Assert.Equal(4.4f, z, 3);
		Play.Do("mouse down", "frames 5");
		Assert.Equal(z, run.transform.position.z, 3);
		Play.Do("mouse up", "frames 10");
		// Within the next 10 frames it turns to negative z, and the obstacle's wait reads 85.
		Assert.False(run.positiveZ);
		Assert.Equal(85, movingObject.maxWaitTime);
		Assert.True(run.transform.position.z < 7.2f);

		movingObject.maxWaitTime = 42;
		// Within 40 more frames the runner turns back to positive z.
		Play.Do("frames 40");
		Assert.True(run.positiveZ);
		Assert.Equal(40, movingObject.maxWaitTime);

		// Frames run until the obstacle stops the runner and the restart button appears, with the
		// obstacle at x 0.
		Play.Until(() => Play.Active("RestartButton"));
		Assert.True(run.stopPlayer);
		Assert.Equal(0f, obstacle.position.x);
		// A release after the obstacle does not set it running again.
		z = run.transform.position.z;
		Play.Do("mouse down", "mouse up", "frames 5");
		Assert.Equal(z, run.transform.position.z, 3);
		// Restart puts the runner back at z ±0.4, resets the wait to 90 and hides the button.
		Play.Do("Runner Restart");
		Assert.Equal(0.4f, Math.Abs(run.transform.position.z), 3);
		Assert.Equal(90, movingObject.maxWaitTime);
		Assert.False(Play.Active("RestartButton"));

		// Held still, the obstacle's next full wait lies between 45 and 90 frames.
		Play.Do("mouse down");
		float x = obstacle.position.x;
		int frames = 0, moves = 0;
		while (moves < 2 && frames < 300)
		{
			Play.Do("frames 1");
			frames++;
			if (obstacle.position.x != x)
			{
				x = obstacle.position.x;
				moves++;
				if (moves == 1)
					frames = 0;
			}
		}
		Assert.InRange(frames, 45, 89);
		Play.NoErrors();
	}

	[Fact]
	public void PathMovesByTheOppositeLinkAndEndsOnAWrongKeyOrIdling()
	{
		Play.Fresh("Path");
		PlayerRunGame1 ball = GameObject.Find("Ball").GetComponent<PlayerRunGame1>();
		Transform camera = GameObject.Find("Camera").transform;
		// lead is the camera offset's z before any key. The accepted up key adds 0.2 to it.
		float lead = ball.cfn.offset.z;
		Play.Do("key up");
		Assert.Equal(lead + 0.2f, ball.cfn.offset.z, 3);
		// Up, right and up from the start bring the ball to P3, with the camera at the ball plus
		// the offset and a score of 3.
		Play.Do("frames 20", "key right", "frames 20", "key up", "frames 20");
		Assert.Equal(GameObject.Find("P3").transform.position, ball.transform.position);
		Assert.Equal(ball.transform.position + ball.cfn.offset, camera.position);
		Assert.Equal("3", GameObject.Find("Score").GetComponent<Text>().text);
		Assert.False(Play.Active("RestartButton"));

		// Another up from P3 ends the run, showing WrongKey and the restart button.
		Play.Do("key up");
		Assert.True(Play.Active("RestartButton"));
		Assert.True(Play.Active("WrongKey"));
		// After a miss, a key with a neighbour neither moves nor scores until Restart.
		Play.Do("key down", "frames 20");
		Assert.Equal(GameObject.Find("P3").transform.position, ball.transform.position);
		Assert.Equal(3f, ball.score);

		// The refused key does not carry over into a move after Restart.
		Play.Do("Ball Restart", "frames 5");
		Assert.Equal(Vector3.zero, ball.transform.position);
		Assert.Equal(0f, ball.score);
		Assert.False(Play.Active("WrongKey"));
		Assert.False(Play.Active("RestartButton"));

		// 200 idle frames bring the offset's z down to 0 and end the run without WrongKey. A key
		// pressed afterwards does not move the ball.
		Play.Do("frames 200");
		Assert.Equal(0f, ball.cfn.offset.z);
		Assert.True(Play.Active("RestartButton"));
		Assert.False(Play.Active("WrongKey"));
		Play.Do("key up", "frames 20");
		Assert.Equal(Vector3.zero, ball.transform.position);
		Play.NoErrors();
	}

	[Fact]
	public void PenguinIdlesAtStartThenJumpsDashesAndDiesAtTheObstacle()
	{
		Play.Fresh();
		Animation animation = GameObject.Find("Player").GetComponent<Animation>();
		Assert.True(animation.IsPlaying("Idle"));
		// Idle plays at half speed, while Jump and fall_anim play at normal speed.
		Assert.Equal(0.5f, animation["Idle"].speed);
		Assert.Equal(1f, animation["Jump"].speed);
		Assert.Equal(1f, animation["fall_anim"].speed);

		Play.Do("Player PlayJumpAnimation");
		Assert.True(animation.IsPlaying("Jump"));
		Play.Do("Player PlayDashAnimation");
		Assert.True(animation.IsPlaying("dash"));
		Assert.True(Play.Active("Dash"));
		// Reaching the obstacle in a run plays fall_anim and logs it.
		Play.Do("Menu BtnPlayGame", "frames 150");
		Assert.True(animation.IsPlaying("fall_anim"));
		Assert.True(Play.Logged("Animation: Player plays fall_anim"));
		Play.NoErrors();
	}

	[Fact]
	public void ColorPingPongTurnsBackAtEachEnd()
	{
		Play.Fresh();
		Image image = GameObject.Find("Pulse").GetComponent<Image>();
		// Alpha is near full after 100 frames, near zero 150 frames later and near full again 300
		// frames after that.
		Play.Do("frames 100");
		Assert.True(image.color.a > 0.9f);
		Play.Do("frames 150");
		Assert.True(image.color.a < 0.1f);
		Play.Do("frames 300");
		Assert.True(image.color.a > 0.9f);
		Play.NoErrors();
	}

	[Fact]
	public void RageCameraSetsTheOrthographicSortOnlyOnTheFirstEnable()
	{
		Play.Fresh();
		GameObject go = GameObject.Find("Camera");
		Camera camera = go.GetComponent<Camera>();
		Assert.Equal(TransparencySortMode.Orthographic, camera.transparencySortMode);
		// After the mode is reset by hand, disabling and enabling again leaves it at Default.
		camera.transparencySortMode = TransparencySortMode.Default;
		go.SetActive(false);
		go.SetActive(true);
		Assert.Equal(TransparencySortMode.Default, camera.transparencySortMode);
	}

	[Fact]
	public void GizmoScriptDrawsTheSphereAndTheLine()
	{
		Play.Fresh("Run");
		Play.Do("gizmos");
		Assert.True(Play.Logged("Gizmos.DrawWireSphere (0.0, 0.0, 0.4) 1 RGBA(0.000, 0.000, 1.000, 1.000)"));
		Assert.True(Play.Logged("DrawLine (0.0, 0.0, 0.4) -> (0.0, 0.0, 5.4) RGBA(1.000, 0.000, 0.000, 1.000)"));
	}

	[Fact]
	public void GuiXRunsEachBlockBetweenBeginAndEnd()
	{
		Play.Fresh("Run");
		GuiX.Horizontal(() => Host.Write("h"));
		GuiX.Vertical(() => Host.Write("v"));
		GuiX.VerticalStyled(null, () => Host.Write("n"));
		GuiX.VerticalStyled(new GUIStyle { name = "box" }, () => Host.Write("s"));
		// Only the last 12 log entries are compared, so anything logged by the scene load is
		// ignored. A null style opens a plain vertical group, while a named style adds its name.
		Assert.Equal(new[] { "GUILayout.BeginHorizontal", "h", "GUILayout.EndHorizontal", "GUILayout.BeginVertical", "v", "GUILayout.EndVertical",
			"GUILayout.BeginVertical", "n", "GUILayout.EndVertical", "GUILayout.BeginVertical box", "s", "GUILayout.EndVertical" },
			Host.Log.Skip(Host.Log.Count - 12));
	}
}
