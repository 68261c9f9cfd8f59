using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for one stage level. It loads stage 1, closes the goals panel
/// and plays the taps given as "x,y,frames" (screen pixels; frames the button is held), printing
/// what the scripts show. Every figure comes from the scripts in src/.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		var taps = args.Length > 0 ? args : new[] { "400,240,220", "200,120,220", "600,360,220" };
		StageLevel.Register();
		Application.LoadLevel(1);
		Host.Step(3);
		var level = StageLevel.Current;
		Click(StageLevel.Pixel(level.continueButton), 1);
		foreach (var tap in taps)
		{
			var t = tap.Split(',').Select(float.Parse).ToArray();
			Click(new Vector3(t[0], t[1]), (int)t[2]);
			Host.Step(10);
			Console.WriteLine("tap " + tap + ": shapes " + Text(level.countText) + ", percent " + Text(level.percentText) + ", share " + Shown());
			Host.Step(150);
		}
		bool won = level.winPanel.activeSelf, failed = level.failPanel.activeSelf;
		Console.WriteLine(won ? "won" : failed ? "failed" : "still playing");
		Console.WriteLine("stars lit: " + level.stars.Count(s => s.renderer.sharedMaterial == level.braker.trueMat));
		Console.WriteLine("progress: " + PlayerPrefs.GetInt("progress"));
	}

	static string Text(GameObject g) => g.GetComponent<TextMesh>().text.Replace("\n", " ");

	// The share popup's text; each has gone before the next tap.
	static string Shown()
	{
		var popup = GameObject.Find("share(Clone)");
		return popup ? Text(popup) : "-";
	}

	static void Click(Vector3 at, int frames)
	{
		Host.Press(at.x, at.y);
		Host.Step(frames);
		Host.Release(at.x, at.y);
		Host.Step();
	}
}
