/*
 * Registers the stage levels with the stub Host and builds a stage in code, wiring each script's
 * public fields to its objects. Register lines up level indices with names and maps each stage
 * name to a builder. Host runs that builder at the end of a frame with a pending load, after
 * clearing the scene. Build records the level in Current and makes the scene objects. It then
 * makes the assets Host.Prefab takes out of the scene for cloning, and last the spawner that is
 * handed them.
 */
using UnityEngine;

/// <summary>
/// Builds one stage level as the engine's scene would hold it (the scenes themselves are not
/// written), with the project's scripts on its objects. Screen pixels are world units x 10 around
/// the centre (400, 240) of an 800 x 480 screen.
/// </summary>
public class StageLevel
{
	/// <summary>
	/// Order matters, as Build makes one zone per kind in this order; each name must also be a
	/// public field of dragScript, or the reflection lookup gives null and SetValue throws.
	/// </summary>
	public static readonly string[] Kinds = { "triangle", "rectangle", "square", "circle", "pentagon", "hexagon" };
	/// <summary>
	/// Set by each Build, so it holds the latest built level.
	/// </summary>
	public static StageLevel Current;

	public bodyInstanser spawner;
	public stageBraker braker;
	public pauseMenu pause;
	public AdMobPlugin ads;
	public GameObject percentText, countText, goalPercent, goals, continueButton, pauseButton, soundButton, pausePanel, playButton,
		restartButton, exitButton, winPanel, failPanel, complete, falsemen, nextButton, replayButton, winExitButton, retryButton,
		failExitButton, clock, label, arrow, massCenter;
	public GameObject[] stars = new GameObject[3];

	/// <summary>The build's level list: stage n at index n, then the menus; each stage gets this builder.</summary>
	public static void Register()
	{
		Host.levels.Clear();
		Host.levels.Add("intro");
		for (int i = 1; i <= 60; i++)
		{
			// A copy per pass; capturing i itself would give every builder 61.
			int stage = i;
			// i = 10 gives C1_Stage_10 and i = 11 gives C2_Stage_1; with intro at index 0, stage i
			// sits at index i.
			Host.levels.Add("C" + ((i - 1) / 10 + 1) + "_Stage_" + ((i - 1) % 10 + 1));
			Host.builders[Host.levels[i]] = () => Build(stage);
		}
		// Indices 61 to 68 have no builder, so loading one only clears the scene.
		Host.levels.AddRange(new[] { "menu", "stages", "chapter1", "chapter2", "chapter3", "chapter4", "chapter5", "chapter6" });
	}

	/// <summary>
	/// Assumes the camera sits at x = y = 0; the continue button at (0, -15) maps to (400, 90).
	/// </summary>
	public static Vector3 Pixel(GameObject g) => new Vector3(400 + g.transform.position.x * 10, 240 + g.transform.position.y * 10, 0);

	public static GameObject Obj(string name, float x, float y, float size = 1, GameObject parent = null)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		g.transform.localScale = new Vector3(size, size, 1);
		return g;
	}

	public static GameObject Text(string name, float x, float y, GameObject parent = null, bool collider = false)
	{
		// Scale 4 makes a clickable text's collider a 4 x 4 unit box, 40 pixels square around its
		// Pixel point.
		var g = Obj(name, x, y, collider ? 4 : 1, parent);
		g.AddComponent<TextMesh>().text = name;
		if (collider) g.AddComponent<Collider>();
		return g;
	}

	static GameObject Hidden(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	public static GameObject Camera()
	{
		var cam = Obj("Main Camera", 0, 0);
		cam.tag = "MainCamera";
		// ScreenPointToRay starts rays at the camera's z and runs them along +z, so they reach the
		// objects at z = 0 from in front.
		cam.transform.position = new Vector3(0, 0, -130);
		// Half the view height: 48 units over 480 rows gives the 0.1 unit per pixel that Pixel
		// assumes.
		cam.AddComponent<Camera>().orthographicSize = 24;
		return cam;
	}

	public static StageLevel Build(int stage, int shapes = 6)
	{
		var level = Current = new StageLevel();
		Camera();
		var ads = Obj("AdMobPlugin", 0, 0);
		ads.tag = "AdMobPlugin";
		level.ads = ads.AddComponent<AdMobPlugin>();

		level.percentText = Text("percent", -30, 20);
		level.percentText.AddComponent<Animation>();
		level.countText = Text("count", -20, 20);
		level.goalPercent = Text("zadaniePercent", -25, 20);
		var goalTime = Text("zadanieTime", -10, 20);
		var goalCount = Text("zadanieBodys", -15, 20);
		level.pauseButton = Hidden(Text("pauseButton", 35, 20, null, true));
		level.soundButton = Text("soundButton", 28, 20, null, true);
		level.soundButton.AddComponent<Renderer>().material = new Material("sound");

		// The pause menu and the goals panel the level opens with.
		level.pausePanel = Hidden(Obj("pauseMenu", 0, 0));
		// Children of a hidden panel are inactive in the hierarchy, so Raycast and GameObject.Find
		// skip them until it is shown.
		level.playButton = Text("play", 0, 10, level.pausePanel, true);
		level.restartButton = Text("restart", 0, 0, level.pausePanel, true);
		level.exitButton = Text("exit", 0, -10, level.pausePanel, true);
		// Kept apart from the panel so its script runs while the panel is hidden; pauseMenuPrefab
		// gets the scene's own panel, not an asset taken out by Host.Prefab.
		level.pause = Obj("pauseControl", 0, 0).AddComponent<pauseMenu>();
		level.pause.LEVEL = stage;
		level.pause.pauseButton = level.pauseButton;
		level.pause.playButton = level.playButton;
		level.pause.restartButton = level.restartButton;
		level.pause.exitButton = level.exitButton;
		level.pause.soundButton = level.soundButton;
		level.pause.pauseMenuPrefab = level.pausePanel;
		level.goals = Obj("zadanie", 0, 0);
		var plane = Obj("plane", 0, 0, 1, level.goals);
		var percentGoal = Text("percentGoal", -10, 8, level.goals);
		var timeGoal = Text("timeGoal", 0, 8, level.goals);
		var countGoal = Text("countGoal", 10, 8, level.goals);
		level.continueButton = Text("continue", 0, -15, level.goals, true);
		var close = level.continueButton.AddComponent<@continue>();
		close.zadanie = level.goals;
		close.plane = plane;
		close.pauseButton = level.pauseButton;

		// The level end: the win and failed panels, the stars and the two animations.
		level.winPanel = Hidden(Obj("winBackMenu", 0, 0));
		level.nextButton = Text("next", 15, -5, level.winPanel, true);
		level.replayButton = Text("replay", 5, -5, level.winPanel, true);
		level.winExitButton = Text("wExit", -5, -5, level.winPanel, true);
		level.failPanel = Hidden(Obj("failedBackMenu", 0, 0));
		level.retryButton = Text("retry", 5, -5, level.failPanel, true);
		level.failExitButton = Text("fExit", -5, -5, level.failPanel, true);
		level.complete = Hidden(Obj("complete", 0, 0));
		// With a clip set, Animation's OnEnable plays it once the hidden object is activated.
		level.complete.AddComponent<Animation>().clip = new AnimationClip("complete", 1);
		level.falsemen = Hidden(Obj("falsemen", 0, 0));
		level.falsemen.AddComponent<Animation>().clip = new AnimationClip("failed", 1);
		var braker = level.braker = Obj("stageBraker", 0, 0).AddComponent<stageBraker>();
		for (int i = 0; i < 3; i++)
		{
			level.stars[i] = Obj("star" + i, -10 + i * 10, 2, 1, level.winPanel);
			level.stars[i].AddComponent<Renderer>();
			level.stars[i].AddComponent<Animation>();
		}
		braker.stars = level.stars;
		braker.winBackMenu = level.winPanel;
		braker.failedBackMenu = level.failPanel;
		braker.complete = level.complete;
		braker.falsemen = level.falsemen;
		braker.nextStageButton = level.nextButton;
		braker.replayButton = level.replayButton;
		braker.wExitButton = level.winExitButton;
		braker.retryButton = level.retryButton;
		braker.fExitButton = level.failExitButton;
		braker.pauseButton = level.pauseButton;
		braker.soundButton = level.soundButton;
		braker.zadanie = level.goals;
		braker.percentGO = percentGoal;
		braker.timerGO = timeGoal;
		braker.bodysGO = countGoal;
		// Object's == compares references, so a star counts as lit only while its renderer holds
		// this very material; reading renderer.material would swap in a copy.
		braker.trueMat = new Material("starOn");
		braker.falseMat = new Material("starOff");
		level.clock = Text("clock", 20, 20);
		level.clock.AddComponent<timer>();
		level.label = Text("label", 0, 20);
		level.label.AddComponent<tasksText>();

		// The gravity arrow; massCenter sits beside it, not under it, so turning the arrow leaves it be.
		var gyroObject = Obj("gyro", 30, -18);
		level.arrow = Obj("arrow", 0, 0, 1, gyroObject);
		level.massCenter = Obj("massCenter", 0, 0, 1, gyroObject);
		var g = gyroObject.AddComponent<gyro>();
		g.arrow = level.arrow.transform;
		g.massCenter = level.massCenter.transform;

		// The assets the spawner clones: a zone per kind that becomes its shape, the icons, the
		// crest and the share popup.
		var crest = Obj("crest", 0, 0);
		crest.AddComponent<Renderer>();
		crest.AddComponent<destroyer>().lifeTime = 1;
		// Taken out of the scene, so only clones run its scripts; clones copy its inactive state
		// and are not woken until activated.
		Host.Prefab(Hidden(crest));
		var popup = Obj("share", 0, 0);
		popup.AddComponent<TextMesh>();
		popup.AddComponent<percenter>().lifeTime = 1;
		popup.AddComponent<percentAnim>();
		Host.Prefab(Hidden(popup));
		var zones = new Transform[Kinds.Length];
		var icons = new Transform[Kinds.Length];
		for (int k = 0; k < Kinds.Length; k++)
		{
			var shape = Obj(Kinds[k] + "Shape", 0, 0, 2);
			shape.AddComponent<Rigidbody>();
			shape.AddComponent<Collider>();
			var drag = shape.AddComponent<dragScript>();
			drag.normalCollisionCount = 1;
			drag.scalerSpeed = 4;
			drag.objtext = popup.transform;
			drag.border = Obj("border", 0, 0, 1, shape);
			// As children of the shape, border and texture are cloned along with it.
			drag.border.AddComponent<translater>().target = shape.transform;
			drag.texture = Obj("texture", 0, 0, 1, shape);
			drag.texture.AddComponent<Renderer>();
			drag.texture.AddComponent<translater>().target = shape.transform;
			drag.texture.AddComponent<material>();
			typeof(dragScript).GetField(Kinds[k]).SetValue(drag, true);
			var zone = Obj(Kinds[k], 0, 0, 2);
			zone.AddComponent<Collider>();
			var check = zone.AddComponent<verificationZone>();
			// Taking the shape out of the scene takes its border and texture with it.
			check.obj = Host.Prefab(Hidden(shape)).transform;
			check.crest = crest.transform;
			zones[k] = Host.Prefab(Hidden(zone)).transform;
			var icon = Obj(Kinds[k] + "Icon", 0, 0);
			icon.AddComponent<Renderer>();
			// Clone copies enabled, so destroyer and gyroRound start off in every icon clone.
			icon.AddComponent<destroyer>().enabled = false;
			icon.AddComponent<reverser>();
			icon.AddComponent<gyroRound>().enabled = false;
			icons[k] = Host.Prefab(Hidden(icon)).transform;
		}

		var spawner = level.spawner = Obj("bodyInstanser", 0, 0).AddComponent<bodyInstanser>();
		spawner.gamePlace = new Vector2(40, 30);
		spawner.zadaniePercent = 60;
		spawner.zadanieBodys = 5;
		spawner.zadanieTimeMin = 1;
		spawner.zadanieTimeSec = 30;
		spawner.body = new Transform[shapes];
		spawner.materials = new Material[shapes];
		spawner.usedMaterials = new Material[shapes];
		for (int i = 0; i < shapes; i++)
		{
			// With six shapes, body 0 to 5 get the square, circle, pentagon, hexagon, triangle and
			// rectangle zones; more shapes reuse them in turn.
			spawner.body[i] = zones[(i + 2) % Kinds.Length];
			spawner.materials[i] = new Material("colour" + i);
		}
		spawner.bodyIcons = icons;
		spawner.iconsPos = new[] { Obj("slot0", -35, 10).transform, Obj("slot1", -35, 5).transform, Obj("slot2", -35, 0).transform };
		spawner.icons = new Transform[3];
		spawner.iconMat = new Material("front");
		spawner.crest = crest.transform;
		spawner.pauseButton = level.pauseButton;
		spawner.soundButton = level.soundButton;
		spawner.percentText = level.percentText;
		spawner.bodysText = level.countText;
		spawner.zadaniePercentText = level.goalPercent;
		spawner.zadanieTimeText = goalTime;
		spawner.zadanieBodysText = goalCount;
		return level;
	}
}
