/*
 * Plays whole stages: Play.Stage resets the world, loads stage n and steps one frame, Play.Begin
 * lets it start and closes the goals panel, and a press held for a number of frames grows a shape.
 * Results come from statics such as bodyInstanser.GPcomplite, bodyInstanser.input,
 * pauseMenu.pause, Physics.gravity and timer, and from the texts, panels and stars of
 * StageLevel.Current. Place, Win, Fail and WinWithTimeGoal compose these frame sequences, and at
 * 0.02 s a frame the counts map to seconds. Tests that replay or restart read StageLevel.Current
 * again, since the old level object is replaced.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests
{
	/// <summary>
	/// The middle of the default 800 by 480 screen.
	/// </summary>
	static readonly Vector3 Centre = new Vector3(400, 240, 0);

	[Fact]
	public void TapMakesAShapeThatGrowsWhileHeldAndAddsItsShare()
	{
		var level = Play.Stage(1);
		Play.Begin(level);
		// Stage 1's goals: 60% filled, a count of 5 and a time of 1:30.
		Assert.Equal("/ 60%", Play.Text(level.goalPercent));
		Assert.Equal("/ 5", Play.Text(GameObject.Find("zadanieBodys")));
		Assert.Equal("/ 1:30", Play.Text(GameObject.Find("zadanieTime")));
		// All of the spawner's materials are in use; order is ignored.
		Assert.Equal(level.spawner.materials.OrderBy(m => m.name), level.spawner.usedMaterials.OrderBy(m => m.name));
		Assert.Equal("squareIcon(Clone)", level.spawner.icons[0].name);
		Host.Press(Centre.x, Centre.y);
		Host.Step();
		// The first frame of the press makes a square body; two frames later it has become the
		// square shape.
		Assert.Equal("square(Clone)", bodyInstanser.freshBody.name);
		Host.Step(2);
		var shape = bodyInstanser.freshBody;
		Assert.Equal("squareShape(Clone)", shape.name);
		float start = shape.localScale.x;
		var held = Centre + new Vector3(50, 50, 0);
		Host.Point(held.x, held.y);
		Host.Step(150);
		// Held 150 frames, the side grows by 12, which is 0.08 a frame or 4 a second, and the
		// shape follows the pointer 50 pixels off centre; the next-shape icon stays until release.
		Assert.Equal(start + 12, shape.localScale.x, 3);
		Assert.Equal(held, StageLevel.Pixel(shape.gameObject));
		Assert.Equal("squareIcon(Clone)", level.spawner.icons[0].name);
		Host.Release(held.x, held.y);
		Host.Step(10);
		// After release the side is 14, so it started at 2; the share and percent texts keep one
		// decimal.
		Assert.Equal(14, shape.localScale.x);
		Assert.Equal("16.7%", Play.Text(GameObject.Find("share(Clone)")));
		Assert.Equal("16.7", Play.Text(level.percentText));
		Assert.Equal("1", Play.Text(level.countText));
		Assert.Equal("circleIcon(Clone)", level.spawner.icons[0].name);
		// Pressing a placed shape makes a crest but leaves the count at 1.
		Play.Press(shape.gameObject);
		Assert.True(GameObject.Find("crest(Clone)"));
		Assert.Equal("1", Play.Text(level.countText));
	}

	[Fact]
	public void TouchedZoneBecomesACrestAndGivesTheShapeBack()
	{
		var level = Play.Stage(1);
		Play.Begin(level);
		Host.Press(Centre.x, Centre.y);
		Host.Step();
		// The pause button's collider is sent as the touched zone.
		bodyInstanser.freshBody.gameObject.SendMessage("OnTriggerEnter", level.pauseButton.collider);
		Host.Release(Centre.x, Centre.y);
		Host.Step(3);
		Assert.True(GameObject.Find("crest(Clone)"));
		Assert.Null(GameObject.Find("squareShape(Clone)"));
		// The shape is removed and not counted.
		Assert.Equal("0", Play.Text(level.countText));
	}

	[Fact]
	public void ShapeTouchingMoreThanItsAllowedCountStopsAndShrinksUntilClear()
	{
		var level = Play.Stage(1);
		Play.Begin(level);
		Host.Press(Centre.x, Centre.y);
		Host.Step(100);
		var shape = bodyInstanser.freshBody.gameObject;
		// One contact is allowed: dragging stays on.
		shape.SendMessage("OnCollisionEnter");
		Host.Step();
		Assert.True(shape.GetComponent<dragScript>().enabled);
		// A second contact stops dragging and shrinks the side by 1 a frame, with no share shown
		// yet.
		shape.SendMessage("OnCollisionEnter");
		Host.Step();
		float side = shape.transform.localScale.x;
		Host.Step(3);
		Assert.Equal(side - 3, shape.transform.localScale.x);
		Assert.Null(GameObject.Find("share(Clone)"));
		// A release during the shrink starts no second shrink.
		Play.Release(Centre);
		// The release frame shrank it by one more, at the same rate, so the side is side - 4.
		Assert.Equal(side - 4, shape.transform.localScale.x);
		shape.SendMessage("OnCollisionExit");
		shape.SendMessage("OnCollisionExit");
		// Two exits clear both contacts; the shape stops shrinking and is counted as its side
		// squared over 1200.
		Host.Step(2);
		Assert.Equal((side - 4) * (side - 4) / 1200, bodyInstanser.GPcomplite, 5);
		Assert.True(GameObject.Find("share(Clone)"));
	}

	// Makes the next shape, fixes its side and releases it.
	static void Place(Vector3 at, float side)
	{
		Host.Press(at.x, at.y);
		Host.Step(3);
		// A scaler speed of 0 stops growth, so the side set next is the one counted.
		bodyInstanser.freshBody.GetComponent<dragScript>().scalerSpeed = 0;
		bodyInstanser.freshBody.localScale = new Vector3(side, side, 1);
		Host.Step();
		Host.Release(at.x, at.y);
		Host.Step();
	}

	[Fact]
	public void EachShapeKindAddsItsArea()
	{
		var level = Play.Stage(1);
		Play.Begin(level);
		// Side 6 for each, in the level's order: square, circle, pentagon, hexagon, triangle, rectangle.
		float[] areas = { 36, 28.274f, 23.663f, 23.383f, 15.588f, 18 };
		for (int k = 0; k < 6; k++)
		{
			float before = bodyInstanser.GPcomplite;
			Place(new Vector3(100 + k * 100, 240, 0), 6);
			// Multiplying by 1200 turns GPcomplite back into area: 36 is 6 squared, 28.274 is π
			// times 3 squared, 15.588 is √3/4 times 6 squared and 18 is 6 by 3.
			Assert.Equal(areas[k], (bodyInstanser.GPcomplite - before) * 1200, 2);
		}
	}

	[Fact]
	public void ShareSaysGoodFromTwentyAndAmazingFromFortyAndThePercentKeepsOneDecimal()
	{
		var level = Play.Stage(1);
		var zones = level.spawner.body;
		// The shape order becomes rectangle, rectangle, square, circle, and with GP 250 each share
		// is area over 250.
		level.spawner.body = new[] { zones[5], zones[5], zones[0], zones[1] };
		Play.Begin(level);
		bodyInstanser.GP = 250;
		var shown = new List<string>();
		foreach (int side in new[] { 10, 9, 10 })
		{
			Place(new Vector3(150 + shown.Count * 250, 240, 0), side);
			shown.Add(Play.Text(GameObject.Find("share(Clone)")) + " " + Play.Text(level.percentText));
			Host.Step(200);
		}
		// A rectangle of side 10 is 50, 20% and Good!; side 9 is 40.5, 16.2%, total 36.2; a square
		// of side 10 is 100, 40% and Amazing!, total 76.2.
		Assert.Equal(new[] { "Good!\n20% 20.0", "16.2% 36.2", "Amazing!\n40% 76.2" }, shown);
	}

	[Fact]
	public void TiltSetsGravityPointsTheArrowAndTurnsAndFlipsTheIcons()
	{
		var level = Play.Stage(1);
		Play.Begin(level);
		// A tilt of 0.4 on each axis gives gravity of 26 on each, a factor of 65 with the signs
		// kept; the arrow then points along gravity.
		Host.Tilt(new Vector3(0.4f, -0.4f, 0));
		Host.Step();
		Assert.Equal(26, Physics.gravity.x, 3);
		Assert.Equal(-26, Physics.gravity.y, 3);
		var pointing = level.arrow.transform.rotation * Vector3.forward;
		Assert.Equal(Physics.gravity.normalized.x, pointing.x, 3);
		Assert.Equal(Physics.gravity.normalized.y, pointing.y, 3);
		// The first icon turns to 45 degrees, the angle of that gravity.
		Assert.Equal(45, level.spawner.icons[0].eulerAngles.z, 2);
		var back = level.spawner.icons[1];
		// Tilt y 0.5 flips the second icon to 180, -0.2 leaves it there, and only -0.5 turns it
		// back to 0.
		foreach (var (tilt, angle) in new[] { (0.5f, 180f), (-0.2f, 180f), (-0.5f, 0f) })
		{
			Host.Tilt(new Vector3(0, tilt, 0));
			Host.Step();
			Assert.Equal(angle, back.eulerAngles.z, 2);
		}
	}

	[Fact]
	public void ArrowKeysMoveGravityByFiftyWithPseudoGravity()
	{
		var level = Play.Stage(1);
		level.massCenter.transform.parent.GetComponent<gyro>().pseudoGrav = true;
		Host.Step(2);
		Host.Key("up");
		Host.Key("left");
		Host.Step();
		// Up and left each move gravity by 50: y goes from -9.81 to 40.19 and x to -50; down and
		// right undo it.
		Assert.Equal(new Vector3(-50, 40.19f, 0), Physics.gravity);
		Host.Key("down");
		Host.Key("right");
		Host.Step();
		Assert.Equal(0, Physics.gravity.x);
		Assert.Equal(-9.81f, Physics.gravity.y, 3);
	}

	[Fact]
	public void SpinningBodySpinsUpAndAPauseFreezesBodiesUntilResume()
	{
		Play.Fresh();
		pauseMenu.pause = false;
		var body = StageLevel.Obj("body", 0, 0);
		var rb = body.AddComponent<Rigidbody>();
		rb.useGravity = false;
		rb.velocity = new Vector3(1, 2, 0);
		body.AddComponent<vertel>().rotSpeed = 5;
		body.AddComponent<pauseBoolean>();
		// No spin for the first 20 frames; after 100 more the angular speed has risen to nearly
		// rotSpeed 5.
		Host.Step(20);
		Assert.Equal(0, rb.angularVelocity.z);
		Host.Step(100);
		Assert.InRange(rb.angularVelocity.z, 4.95f, 5);
		pauseMenu.pause = true;
		Host.Step();
		// While paused the body is kinematic and does not move; resuming restores its velocity of
		// (1, 2, 0).
		var at = body.transform.position;
		Host.Step(10);
		Assert.True(rb.isKinematic);
		Assert.Equal(at, body.transform.position);
		pauseMenu.pause = false;
		Host.Step();
		Assert.False(rb.isKinematic);
		Assert.Equal(new Vector3(1, 2, 0), rb.velocity);
	}

	[Fact]
	public void LevelStartsPausedThePauseButtonPausesAndPlayOrEscapeResumes()
	{
		var level = Play.Stage(1);
		Host.Step(2);
		// A level starts paused, with input off until the goals panel is closed.
		Assert.True(pauseMenu.pause);
		Assert.False(bodyInstanser.input);
		Play.Click(level.continueButton);
		Assert.False(pauseMenu.pause || level.goals.activeSelf);
		Assert.True(bodyInstanser.input && level.pauseButton.activeSelf);
		Play.Press(level.pauseButton);
		Assert.True(pauseMenu.pause && level.pausePanel.activeSelf && level.soundButton.activeSelf);
		// Opening the pause panel asks for one ad.
		Assert.Equal(1, level.ads.adsAsked);
		Assert.False(bodyInstanser.input);
		Play.Release(level.pauseButton);
		Play.Press(level.playButton);
		// Play resumes the game at once, but input only comes back a frame later.
		Assert.False(pauseMenu.pause || level.pausePanel.activeSelf || bodyInstanser.input);
		Host.Step();
		Assert.True(bodyInstanser.input);
		Play.Release(level.playButton);
		// Escape toggles the pause both ways.
		Host.Key("escape");
		Host.Step();
		Assert.True(pauseMenu.pause);
		Host.Key("escape");
		Host.Step();
		Assert.False(pauseMenu.pause);
	}

	[Fact]
	public void PauseMenuRestartReloadsTheLevelAndExitOpensTheMenu()
	{
		var level = Play.Stage(3);
		Play.Begin(level);
		Play.Click(level.pauseButton);
		Play.Click(level.restartButton);
		// One more frame applies the reload; the level object is then new and the loaded index is
		// still 3.
		Host.Step();
		Assert.NotSame(level, StageLevel.Current);
		Assert.Equal(3, Application.loadedLevel);
		level = StageLevel.Current;
		Play.Begin(level);
		Play.Click(level.pauseButton);
		Play.Click(level.exitButton);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	// Closes the goals panel and grows one shape past the goal; the win panel and stars follow.
	static void Win(StageLevel level)
	{
		Play.Begin(level);
		// A hold of 320 frames grows the side to about 2 + 320 × 0.08 = 27.6, an area near 762 of
		// 1200, about 63%, past the 60% goal.
		Play.Grow(Centre, 320, 200);
	}

	/// <summary>
	/// A star counts as lit when its shared material is the braker's true material.
	/// </summary>
	static bool Lit(StageLevel level, int star) => level.stars[star].renderer.sharedMaterial == level.braker.trueMat;

	[Fact]
	public void FillingTheGoalWinsWithAStarPerGoalMetAndProgressOnlyOnce()
	{
		var level = Play.Stage(1);
		Play.Begin(level);
		Play.Grow(Centre, 320, 20);
		// The complete banner shows first; after 100 frames it is hidden, having played its
		// animation once, and the win panel and goals appear.
		Assert.True(level.complete.activeSelf);
		Assert.False(level.winPanel.activeSelf || level.pauseButton.activeSelf);
		Host.Step(100);
		Assert.False(level.complete.activeSelf);
		Assert.Equal(new[] { "complete" }, level.complete.animation.played);
		Assert.True(level.winPanel.activeSelf && level.goals.activeSelf);
		Assert.Equal("Fill more than\n60% of area", Play.Text(GameObject.Find("percentGoal")));
		Assert.True(Lit(level, 0) && Lit(level, 1) && Lit(level, 2));
		Assert.All(level.stars, s => Assert.Single(s.animation.played));
		// A three-star win of stage 1 sets progress to 3 and each goal flag to 1; winning it again
		// on replay leaves progress at 3.
		Assert.Equal(3, PlayerPrefs.GetInt("progress"));
		Assert.Equal(new[] { 1, 1, 1 }, new[] { "Per", "Time", "Count" }.Select(g => PlayerPrefs.GetInt("stage1" + g)));
		Play.Press(level.replayButton);
		Assert.NotSame(level, StageLevel.Current);
		Win(level = StageLevel.Current);
		Assert.Equal(3, PlayerPrefs.GetInt("progress"));
		Play.Press(level.nextButton);
		// Next opens stage 2.
		Assert.Equal(2, Application.loadedLevel);
	}

	/// <summary>
	/// A win leaves progress at 3, below 4, 8 and 10, twice stages 2, 4 and 5, so next stays locked
	/// on each; only stage 4 asks for ads, twice.
	/// </summary>
	[Theory]
	[InlineData(2, 0)]
	[InlineData(4, 2)]
	[InlineData(5, 0)]
	public void NextIsLockedUnderTwiceTheStageAndAdsComeOnEvenLevelsPastTheSecond(int stage, int ads)
	{
		var level = Play.Stage(stage);
		Win(level);
		Play.Press(level.nextButton);
		Assert.Equal("locked", Play.Text(level.nextButton));
		Assert.Equal(stage, Application.loadedLevel);
		Play.Press(level.winExitButton);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(ads, level.ads.adsAsked);
	}

	[Fact]
	public void LastShapeThatReachesTheGoalWinsAfterItShrinksClear()
	{
		var level = Play.Stage(1);
		// Only one shape is left, so the win must come from it after it shrinks clear and is
		// counted.
		level.spawner.body = new[] { level.spawner.body[0] };
		Play.Begin(level);
		Host.Press(Centre.x, Centre.y);
		Host.Step(320);
		var shape = bodyInstanser.freshBody.gameObject;
		shape.SendMessage("OnCollisionEnter");
		Play.Release(Centre);
		shape.SendMessage("OnCollisionExit");
		Host.Step(200);
		Assert.True(level.winPanel.activeSelf);
		// The run must not also count as failed.
		Assert.False(level.failPanel.activeSelf || stageBraker.failedMenu);
	}

	// Closes the goals panel and uses up the shapes with small ones; the failed panel follows.
	static void Fail(StageLevel level)
	{
		Play.Begin(level);
		// Six short holds of 5 frames use up stage 1's six shapes far below 60%.
		for (int i = 0; i < 6; i++) Play.Grow(new Vector3(100 + i * 100, 240, 0), 5);
		Host.Step(60);
	}

	[Fact]
	public void RunningOutOfShapesBelowTheGoalFails()
	{
		var level = Play.Stage(1);
		Fail(level);
		Assert.True(level.failPanel.activeSelf);
		Assert.False(level.winPanel.activeSelf || level.complete.activeSelf || level.falsemen.activeSelf);
		// The failed banner has played its animation and is hidden; progress stays 0.
		Assert.Equal(new[] { "failed" }, level.falsemen.animation.played);
		Assert.Equal(0, PlayerPrefs.GetInt("progress"));
		Play.Press(level.retryButton);
		Assert.NotSame(level, StageLevel.Current);
		Assert.Equal(1, Application.loadedLevel);
		Fail(level = StageLevel.Current);
		Play.Press(level.failExitButton);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	// Wins stage 1 with the given time goal; tells whether the time star is lit.
	static bool WinWithTimeGoal(int seconds)
	{
		var level = Play.Stage(1);
		level.spawner.zadanieTimeMin = 0;
		level.spawner.zadanieTimeSec = seconds;
		Win(level);
		return Lit(level, 1);
	}

	[Fact]
	public void TimeGoalIsMetAtExactlyTheGoalAndMissedOneSecondPast()
	{
		// The first win, with a 59 s goal, only measures the time taken from timer; the same frame
		// sequence takes the same time on each later run.
		WinWithTimeGoal(59);
		int taken = timer.min * 60 + timer.sec;
		// A goal equal to the time taken lights the time star; one second less does not.
		Assert.True(WinWithTimeGoal(taken));
		Assert.False(WinWithTimeGoal(taken - 1));
	}

	[Fact]
	public void ClockLeavesOutPausedTimeAndTheLabelShowsTheLevel()
	{
		var level = Play.Stage(7);
		// 100 paused frames add nothing to the clock; after continue, 3260 frames of 0.02 s are
		// 65.2 s, shown as 1:05.
		Host.Step(100);
		Assert.Equal("Level 7", Play.Text(level.label));
		Assert.Equal("0:00", Play.Text(level.clock));
		Play.Click(level.continueButton);
		Host.Step(3260);
		Assert.Equal("1:05", Play.Text(level.clock));
	}

	[Fact]
	public void TutorialTipsFollowTheFirstShapeThenChapterOneOpens()
	{
		var level = Play.Stage(1);
		var text = StageLevel.Text("tutorialText", 0, -20);
		var tips = new[] { StageLevel.Obj("tip1", 0, 0), StageLevel.Obj("tip2", 0, 0), StageLevel.Obj("tip3", 0, 0) };
		tips[1].SetActive(false);
		tips[2].SetActive(false);
		var tutorial = StageLevel.Obj("tutorial", 0, 0).AddComponent<tutorialScript>();
		tutorial.tutorialTip1 = tips[0];
		tutorial.tutorialTip2 = tips[1];
		tutorial.tutorialTip3 = tips[2];
		tutorial.tutorialText = text;
		tutorial.pauseButton = level.pauseButton;
		tutorial.timedelay = 2;
		Host.Step(3);
		// With the tutorial present the level is live after three frames, without the goals panel
		// being closed.
		Assert.True(bodyInstanser.input && level.pauseButton.activeSelf);
		Assert.False(pauseMenu.pause);
		Play.Grow(Centre, 30);
		Assert.False(tips[0].activeSelf || bodyInstanser.input);
		var shown = new List<string>();
		// Collects each new tip text, for up to 1000 frames, until chapter 1 loads.
		for (int f = 0; f < 1000 && Application.loadedLevelName != "chapter1"; f++)
		{
			if (shown.LastOrDefault() != Play.Text(text)) shown.Add(Play.Text(text));
			if (Play.Text(text).StartsWith("Your aim"))
			{
				// While the aim tip shows, the goal percent is highlighted in yellow at size 1.25.
				Assert.Equal(Color.yellow, level.goalPercent.GetComponent<TextMesh>().color);
				Assert.Equal(1.25f, level.goalPercent.GetComponent<TextMesh>().characterSize);
			}
			Host.Step();
		}
		Assert.Equal(new[] {
			"Hold your finger on the screen until\n the shape will not get the right size", "Use gyro to change\n gravity",
			"Your aim fill a certain percent\n of the area by shapes", "Tutorial complete,\n good luck!" }, shown);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialComplite"));
		Assert.Equal("chapter1", Application.loadedLevelName);
	}

	/// <summary>
	/// The arrow shows only when the tutorial flag is 0 and progress is below 3.
	/// </summary>
	[Theory]
	[InlineData(0, 2, true)]
	[InlineData(0, 3, false)]
	[InlineData(1, 0, false)]
	public void TutorialArrowShowsOnlyBeforeTheTutorialAndUnderThreeProgress(int done, int progress, bool shown)
	{
		Play.Fresh();
		PlayerPrefs.SetInt("tutorialComplite", done);
		PlayerPrefs.SetInt("progress", progress);
		var arrow = StageLevel.Obj("tutorialArrow", 0, 0);
		arrow.SetActive(false);
		StageLevel.Obj("arrowControl", 0, 0).AddComponent<tutorialArrow>().arrow = arrow;
		Host.Step();
		Assert.Equal(shown, arrow.activeSelf);
	}
}
