// The "Run" scene: PlayerRun runs along Z between two direction switches, past an obstacle that
// moves in and out of its lane; a restart button shows when it is stopped by the obstacle. The
// runner carries the GizmoScript (the `gizmos` command draws it).
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static class RunScene
{
	public static void Build()
	{
		GameObject runner = Make("Runner");
		runner.AddComponent<BoxCollider>();
		PlayerRun run = runner.AddComponent<PlayerRun>();
		run.rb = runner.AddComponent<Rigidbody>();
		run.positiveZ = true;
		runner.AddComponent<GizmoScript>();
		run.restartButton = Make("RestartButton", null, false);
		Make<Text>("label", run.restartButton.transform).text = "Restart";

		Switch("SwitchBack", 8, false);
		Switch("SwitchAhead", -8, true);

		movingObject obstacle = Make<movingObject>("Obstacle");
		obstacle.tag = "Obstacle";
		obstacle.leftX = -3;
		obstacle.rightX = 0;
		obstacle.transform.position = new Vector3(-3, 0, 4);
		obstacle.gameObject.AddComponent<BoxCollider>();
		// A still body, so the screen shows where it is.
		obstacle.gameObject.AddComponent<Rigidbody>();
	}

	static void Switch(string name, float z, bool positiveZ)
	{
		colliderReverseVelocity reverse = Make<colliderReverseVelocity>(name);
		reverse.tag = "velocityDirection";
		reverse.positiveZ = positiveZ;
		reverse.transform.position = new Vector3(0, 0, z);
		reverse.gameObject.AddComponent<BoxCollider>();
	}
}
