using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The shared set-up: a fresh engine stand-in with the build's levels and a camera, and a player's
/// presses on objects. The engine is one static world, so the tests run one at a time.
/// </summary>
static class Play
{
	public static void Fresh()
	{
		Host.Reset();
		StageLevel.Register();
		StageLevel.Camera();
	}

	// Loads stage n through its builder and lets every Start run.
	public static StageLevel Stage(int n)
	{
		Host.Reset();
		StageLevel.Register();
		Application.LoadLevel(n);
		Host.Step(3);
		return StageLevel.Current;
	}

	public static void Press(GameObject g) => Press(StageLevel.Pixel(g));
	public static void Release(GameObject g) => Release(StageLevel.Pixel(g));
	public static void Click(GameObject g)
	{
		Press(g);
		Release(g);
	}
	public static void Press(Vector3 p)
	{
		Host.Press(p.x, p.y);
		Host.Step();
	}
	public static void Release(Vector3 p)
	{
		Host.Release(p.x, p.y);
		Host.Step();
	}

	public static string Text(GameObject g) => g.GetComponent<TextMesh>().text;
}
