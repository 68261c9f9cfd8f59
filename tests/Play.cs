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

	// Loads stage n through its builder; its scripts start on the next frame.
	public static StageLevel Stage(int n)
	{
		Host.Reset();
		StageLevel.Register();
		Application.LoadLevel(n);
		Host.Step();
		return StageLevel.Current;
	}

	// Lets the level start, then closes its goals panel as a player would.
	public static void Begin(StageLevel level)
	{
		Host.Step(2);
		Click(level.continueButton);
	}

	// A press on the board held for the given frames, then the release and a short wait.
	public static void Grow(Vector3 at, int frames, int after = 10)
	{
		Host.Press(at.x, at.y);
		Host.Step(frames);
		Host.Release(at.x, at.y);
		Host.Step(after);
	}

	public static void Press(GameObject g) => Press(StageLevel.Pixel(g));
	public static void Release(GameObject g) => Release(StageLevel.Pixel(g));
	public static void Click(GameObject g) => Click(StageLevel.Pixel(g));
	public static void Click(Vector3 p)
	{
		Press(p);
		Release(p);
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
