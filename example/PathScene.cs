// The "Path" scene: PlayerRunGame1 hops over a few NeighbouringPoints with the arrow keys, the
// camera (cameraFollowFendavan) leading it; restart and the wrong-key sign show on a miss.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static class PathScene
{
	public static void Build()
	{
		// P0 -up-> P1 -right-> P2 -up-> P3; each key follows the opposite link (up uses Down).
		NeighbouringPoints p0 = Point("P0", 0, 0), p1 = Point("P1", 0, 2), p2 = Point("P2", 2, 2), p3 = Point("P3", 2, 4);
		p0.Down = p1.gameObject;
		p1.Up = p0.gameObject;
		p1.Left = p2.gameObject;
		p2.Right = p1.gameObject;
		p2.Down = p3.gameObject;
		p3.Up = p2.gameObject;

		PlayerRunGame1 ball = Make<PlayerRunGame1>("Ball");
		ball.InitialPoint = p0.gameObject;
		ball.initialTarget = p0;
		ball.rb = ball.gameObject.AddComponent<Rigidbody>();
		ball.target = p0;
		ball.restartButton = Make("RestartButton", null, false);
		Make<Text>("label", ball.restartButton.transform).text = "Restart";
		ball.wrongKey = Make("WrongKey", null, false);
		Make<Text>("label", ball.wrongKey.transform).text = "Wrong key!";
		ball.scoreText = Make<Text>("Score");

		cameraFollowFendavan follow = Make<cameraFollowFendavan>("Camera");
		follow.gameObject.AddComponent<Camera>();
		follow.target = ball.transform;
		ball.cfn = follow;
	}

	static NeighbouringPoints Point(string name, float x, float z)
	{
		NeighbouringPoints point = Make<NeighbouringPoints>(name);
		point.transform.position = new Vector3(x, 0, z);
		return point;
	}
}
