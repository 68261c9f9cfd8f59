/*
 * Drives the menu, chapter list, stage list, music and background scripts through the engine
 * classes in UnityEngine and Host. Each test starts with Play.Fresh, or a helper that calls it, so
 * the static world, prefs and loaded level begin empty; it builds objects with StageLevel, sets
 * prefs, and steps a frame so the scripts start, and prefs set before that step are still read.
 * Presses and releases go through Play, and results come back from PlayerPrefs,
 * Application.loadedLevelName, TextMesh text, and Host.opened and Host.logged. A frame lasts
 * Time.deltaTime, 0.02 s by default, which turns frame counts into seconds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void IntroTurnsSoundOnAndOpensTheMenu()
	{
		Play.Fresh();
		new GameObject("intro").AddComponent<e>();
		Host.Step();
		// One frame is enough for loadedLevelName, because LoadLevel records the load to apply at
		// the end of the same frame.
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		// The -1 default makes this pass only for a stored 0, not for a key that was never
		// written.
		Assert.Equal(0, PlayerPrefs.GetInt("mapSkuCreated", -1));
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void SoundSwitchFlipsThePrefItsTextureAndTheMusic()
	{
		Play.Fresh();
		PlayerPrefs.SetInt("sound", 1);
		// The music object carries the suffix Instantiate gives a copy, the same name
		// GameObject.Find is given later in this class.
		var click = StageLevel.Obj("clickSource", 0, 0).AddComponent<AudioSource>();
		var music = StageLevel.Obj("musicBox(Clone)", 0, 0).AddComponent<AudioSource>();
		var toggle = StageLevel.Text("sound", 0, 0, null, true);
		var texture = toggle.AddComponent<Renderer>().material = new Material("sound");
		toggle.AddComponent<buttonSound>();
		Host.Step();
		// A click at (700, 50) lands away from the toggle and must leave the pref and the music
		// unchanged; the same point serves as an off-button spot in later tests.
		Play.Click(new Vector3(700, 50, 0));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(music.enabled);
		Play.Click(toggle);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		// With sound off the texture is shifted half its width; back on, the offset returns to
		// zero.
		Assert.Equal(new Vector2(0.5f, 0), toggle.renderer.material.mainTextureOffset);
		Assert.False(music.enabled);
		// Turning sound off must not play the click; turning it on plays it from 0.2 s in.
		Assert.False(click.isPlaying);
		Play.Click(toggle);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(new Vector2(0, 0), toggle.renderer.material.mainTextureOffset);
		Assert.True(music.enabled);
		Assert.True(click.isPlaying);
		Assert.Equal(0.2f, click.time);
	}

	/// <summary>
	/// Builds a text button bound to a scene name and steps one frame so its start-up runs before
	/// any press.
	/// </summary>
	static GameObject MenuButton(string scene, bool isItScene)
	{
		var b = StageLevel.Text(scene, 0, 0, null, true);
		var script = b.AddComponent<button>();
		script.scene = scene;
		script.isItScene = isItScene;
		Host.Step();
		return b;
	}

	[Fact]
	public void MenuButtonShrinksWhilePressedAndOpensItsLevelOnRelease()
	{
		Play.Fresh();
		var b = MenuButton("stages", true);
		Play.Press(b);
		// While pressed the scale of 4 is divided by 1.1, about 3.6364, checked to four decimals;
		// the release restores exactly 4.
		Assert.Equal(4 / 1.1f, b.transform.localScale.x, 4);
		Play.Release(b);
		Assert.Equal(4, b.transform.localScale.x);
		Assert.Equal("stages", Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonActionsAndAReleaseOffTheButton()
	{
		Play.Fresh();
		var b = MenuButton("stages", true);
		Play.Press(b);
		// Releasing away from the button restores the scale but loads nothing, so loadedLevelName
		// stays null from Fresh.
		Play.Release(new Vector3(700, 50, 0));
		Assert.Equal(4, b.transform.localScale.x);
		Assert.Null(Application.loadedLevelName);
		// Removes the stages button so it no longer sits where the next buttons are made.
		Object.Destroy(b);
		Play.Click(MenuButton("RateUs", false));
		// The rate button opens exactly one link, a store page.
		Assert.StartsWith("market://details?id=", Assert.Single(Host.opened));
		Play.Click(MenuButton("RemoveAds", false));
		// Host.logged gathers the text of every Debug.Log and Debug.LogError call.
		Assert.Contains("Remove Ads clicked", Host.logged);
	}

	[Fact]
	public void CreditsSwapThePlayButtonForBackAndBack()
	{
		Play.Fresh();
		var play = StageLevel.Obj("playButton", 0, 10);
		var label = StageLevel.Obj("label", 0, 0, 1, play);
		// The label starts inactive, yet leaving the credits must reactivate it along with the
		// play button.
		label.SetActive(false);
		var back = StageLevel.Text("credits", 0, -10, null, true);
		var credits = back.AddComponent<creditsButton>();
		credits.isItScene = true;
		credits.playButton = play;
		credits.backButton = back;
		credits.creditsGo = StageLevel.Text("creditsText", 0, 0);
		Host.Step();
		// Clicks on the same button alternate: the first hides the play button and relabels it
		// back, the next restores both and the credits label.
		Play.Click(back);
		Assert.False(play.activeSelf);
		Assert.Equal("back", Play.Text(back));
		Play.Click(back);
		Assert.True(play.activeSelf && label.activeSelf);
		Assert.Equal("credits", Play.Text(back));
	}

	[Fact]
	public void LinkOpensOnlyOnAReleaseOverIt()
	{
		Play.Fresh();
		var link = StageLevel.Text("link", 0, 0, null, true);
		var script = link.AddComponent<urlScript>();
		script.isItUrl = true;
		script.url = "https://example.org/page";
		Host.Step();
		// Press then release off the link opens nothing; only a full click over it opens the URL,
		// once.
		Play.Press(link);
		Play.Release(new Vector3(700, 50, 0));
		Assert.Empty(Host.opened);
		Play.Click(link);
		Assert.Equal(new[] { "https://example.org/page" }, Host.opened);
	}

	[Fact]
	public void LevelLinksOpenStagesAndMenu()
	{
		Play.Fresh();
		var stages = StageLevel.Text("stagesText", 0, 0, null, true);
		stages.AddComponent<stageSelectMenu>().stageText = stages;
		Host.Step();
		// A press alone opens the stages level, without waiting for a release.
		Play.Press(stages);
		Assert.Equal("stages", Application.loadedLevelName);
		// A second Fresh clears the stages load so the next check sees only the menu link.
		Play.Fresh();
		var menu = StageLevel.Text("menuText", 0, 0, null, true);
		menu.AddComponent<backToMenu>().stageText = menu;
		Host.Step();
		Play.Press(menu);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	/// <summary>
	/// Three distinct clips, compared by reference in one test and by name in the band test.
	/// </summary>
	static readonly AudioClip Clip1 = new AudioClip("one"), Clip2 = new AudioClip("two"), Clip3 = new AudioClip("three");

	// The music asset: its clip and the three band clips on dontDestroy.
	static GameObject MusicBox(AudioClip playing)
	{
		var box = StageLevel.Obj("musicBox", 0, 0);
		box.AddComponent<AudioSource>().clip = playing;
		var keep = box.AddComponent<dontDestroy>();
		keep.a1 = Clip1;
		keep.a2 = Clip2;
		keep.a3 = Clip3;
		// Returned as built: one test turns it into a prefab through Host.Prefab, the band test
		// renames it and uses it as the live music object.
		return box;
	}

	[Fact]
	public void MusicIsMadeOnceKeptAcrossLoadsAndTakesTheStageBandsClip()
	{
		Play.Fresh();
		PlayerPrefs.SetInt("sound", 1);
		var prefab = Host.Prefab(MusicBox(Clip2));
		// Each load of the menu level runs this builder, which places a loader holding the prefab.
		Host.builders["menu"] = () => StageLevel.Obj("loader", 0, 0).AddComponent<musicLoader>().musicSource = prefab;
		Application.LoadLevel("menu");
		// Three frames: the load applies at the end of the first, then the loader's scripts get
		// frames to start and make the music.
		Host.Step(3);
		var music = GameObject.Find("musicBox(Clone)");
		Assert.True(music.audio.isPlaying);
		// Stage 15 falls in the band from 11 to 60, which MusicBandEdges maps to the first clip.
		Application.LoadLevel(15);
		Host.Step();
		StageLevel.Obj("changer", 0, 0).AddComponent<musicChanger>();
		// Five hundred frames, ten seconds at 0.02 s, let the clip change finish; the volume must
		// end back at 1.
		Host.Step(500);
		// The music object must have survived the load of level 15.
		Assert.True(music);
		Assert.Equal(Clip1, music.audio.clip);
		Assert.Equal(1, music.audio.volume);
		Application.LoadLevel("menu");
		Host.Step(3);
		// Loading the menu again must keep the same object rather than make a second one.
		Assert.Equal(music, GameObject.Find("musicBox(Clone)"));
		Object.Destroy(music);
		// The destroyed object is only gone after a frame.
		Host.Step();
		Assert.Null(GameObject.Find("musicBox(Clone)"));
	}

	[Fact]
	public void MusicWithSoundOffStopsOneFrameAfterItStarts()
	{
		// The sound pref is never set here, so it reads 0: the music starts on the first frame and
		// stops on the next.
		Play.Fresh();
		StageLevel.Obj("loader", 0, 0).AddComponent<musicLoader>().musicSource = Host.Prefab(MusicBox(Clip1));
		Host.Step();
		var music = GameObject.Find("musicBox(Clone)");
		Assert.True(music.audio.isPlaying);
		Host.Step();
		Assert.False(music.audio.isPlaying);
	}

	/// <summary>
	/// The band edges: up to 10 gives the second clip, 11 to 60 the first, 61 on the third. The
	/// music starts on the third clip, so the lower rows need a switch.
	/// </summary>
	[Theory]
	[InlineData(10, "two")]
	[InlineData(11, "one")]
	[InlineData(60, "one")]
	[InlineData(61, "three")]
	public void MusicBandEdges(int stage, string clip)
	{
		Play.Fresh();
		PlayerPrefs.SetInt("sound", 1);
		var music = MusicBox(Clip3);
		music.name = "musicBox(Clone)";
		// pauseMenu.stage is set directly, with no level loaded, and the object is named as a live
		// copy would be.
		pauseMenu.stage = stage;
		StageLevel.Obj("changer", 0, 0).AddComponent<musicChanger>();
		Host.Step(500);
		Assert.Equal(clip, music.audio.clip.name);
	}

	// The chapter list at x = -40, so chapter 2 is in the centre, and the loading text.
	static GameObject[] Chapters(int progress)
	{
		Play.Fresh();
		PlayerPrefs.SetInt("progress", progress);
		StageLevel.Text("loading", 0, -20);
		var list = StageLevel.Obj("chapters", -40, 0);
		var tiles = new GameObject[3];
		for (int c = 1; c <= 3; c++)
		{
			var tile = tiles[c - 1] = StageLevel.Obj("chapter" + c, 0, 0, 20, list);
			tile.AddComponent<Collider>();
			var select = tile.AddComponent<menuChaptersSelecter>();
			select.chapter = c;
			select.posVar = "chapterPos";
			select.locked = StageLevel.Obj("locked", 0, 0, 1, tile);
			select.unLocked = StageLevel.Obj("unLocked", 0, 0, 1, tile);
		}
		return tiles;
	}

	[Fact]
	public void OpenChapterTapShowsLoadingSavesTheScrollAndOpensIt()
	{
		var tiles = Chapters(20);
		// Stage 1 meets two goals and stage 2 one, so three stars among stages 1 to 10 of 30 give
		// "3/30", and 3 of 30 is 10%.
		PlayerPrefs.SetInt("stage1Per", 1);
		PlayerPrefs.SetInt("stage1Time", 1);
		PlayerPrefs.SetInt("stage2Count", 1);
		var stars = StageLevel.Text("stars", 0, 20);
		var chapter = stars.AddComponent<chapterStar>();
		chapter.from = 1;
		chapter.to = 10;
		var share = StageLevel.Text("progress", 0, 20);
		var total = share.AddComponent<progress>();
		total.all = 30;
		total.from = 1;
		total.to = 10;
		// Two frames let every tile and counter read the prefs set above.
		Host.Step(2);
		Assert.Equal("3/30", Play.Text(stars));
		Assert.Equal("Progress 10%", Play.Text(share));
		Play.Click(tiles[1]);
		// The tap shows Loading at once; the chapter opens on the next frame, and the list's x of
		// -40 is saved as chapterPos.
		Assert.Equal("Loading", Play.Text(GameObject.Find("loading")));
		Host.Step();
		Assert.Equal("chapter2", Application.loadedLevelName);
		Assert.Equal(-40, PlayerPrefs.GetFloat("chapterPos"));
	}

	[Theory]
	[InlineData(39, false)]
	[InlineData(40, true)]
	public void ChapterThreeOpensAtForty(int progress, bool open)
	{
		// Chapter 3 unlocks at progress 40: at 39 its locked marker shows and a tap opens nothing.
		var tiles = Chapters(progress);
		Host.Step(2);
		var third = tiles[2].GetComponent<menuChaptersSelecter>();
		Assert.Equal(open, third.unLocked.activeSelf);
		Assert.Equal(!open, third.locked.activeSelf);
		Play.Click(tiles[2]);
		Host.Step();
		Assert.Equal(open ? "chapter3" : null, Application.loadedLevelName);
	}

	[Fact]
	public void ChapterTapThatScrolledTheListOpensNothing()
	{
		var tiles = Chapters(100);
		Host.Step(2);
		Play.Press(tiles[1]);
		// Moving the list six units between press and release makes the touch a scroll, so no
		// chapter opens.
		tiles[1].transform.parent.position = new Vector3(-34, 0, 0);
		Play.Release(tiles[1]);
		Host.Step();
		Assert.Null(Application.loadedLevelName);
	}

	/// <summary>
	/// Progress 0 to 3 needs 4 down to 1 stars for the next stage, 5 needs one for the next level,
	/// and the chapter need is 20 minus progress; past 120 both texts say more stages are coming.
	/// </summary>
	[Theory]
	[InlineData(0, "Collect 4 Stars\nto open next stage", "Collect 20 Stars\nto open next chapter")]
	[InlineData(1, "Collect 3 Stars\nto open next stage", "Collect 19 Stars\nto open next chapter")]
	[InlineData(2, "Collect 2 Stars\nto open next stage", "Collect 18 Stars\nto open next chapter")]
	[InlineData(3, "Collect 1 Stars\nto open next stage", "Collect 17 Stars\nto open next chapter")]
	[InlineData(5, "Collect 1 Stars\nto open next level", "Collect 15 Stars\nto open next chapter")]
	[InlineData(121, "More stages coming\nsoon!", "More stages coming\nsoon!")]
	public void StarsStillNeededTexts(int progress, string stageText, string chapterText)
	{
		Play.Fresh();
		PlayerPrefs.SetInt("progress", progress);
		// The stage list and the chapter list each have their own star.
		var stars = new[] { StageLevel.Obj("selectMenuStar", 0, 0), StageLevel.Obj("selectMenuStar", 0, 0) };
		var stage = StageLevel.Text("stageNeed", 0, 0);
		stage.AddComponent<zadanie>();
		var chapter = StageLevel.Text("chapterNeed", 0, 0);
		chapter.AddComponent<zadanieChap>();
		Host.Step();
		Assert.Equal(stageText, Play.Text(stage));
		Assert.Equal(chapterText, Play.Text(chapter));
		// Stars stay visible for any progress up to 120 and are hidden at 121.
		Assert.All(stars, star => Assert.Equal(progress <= 120, star.activeSelf));
	}

	// The stage list with six tiles (stage n at x = 40 n - 40), its scroller, the star materials
	// and the loading text.
	static GameObject[] Stages(int progress)
	{
		Play.Fresh();
		PlayerPrefs.SetInt("progress", progress);
		StageLevel.Text("loading", 0, -20);
		var list = StageLevel.Obj("stageSet", 0, 0);
		list.AddComponent<Rigidbody>().useGravity = false;
		var scroller = StageLevel.Obj("scroller", 0, 0).AddComponent<menuScroller>();
		scroller.stageSet = list.transform;
		scroller.posVar = "stagePos";
		// Five star materials; EachStageShowsTheStarMaterialOfItsSavedGoals maps goal patterns to
		// them.
		var server = StageLevel.Obj("starMaterials", 0, 0).AddComponent<starsMateralServer>();
		server.star1 = new Material("star1");
		server.star2 = new Material("star2");
		server.star3 = new Material("star3");
		server.star4 = new Material("star4");
		server.star5 = new Material("star5");
		var tiles = new GameObject[6];
		for (int s = 1; s <= 6; s++)
		{
			var tile = tiles[s - 1] = StageLevel.Obj("stage" + s, 0, 0, 20, list);
			tile.AddComponent<Collider>();
			tile.AddComponent<Renderer>().material = new Material("plain");
			var select = tile.AddComponent<menuStageSelecter>();
			select.stage = select.selfPos = s;
			select.posVar = "stagePos";
			select.parent = list;
			select.locked = StageLevel.Obj("locked", 0, 0, 1, tile);
			select.unLocked = StageLevel.Obj("unLocked", 0, 0, 1, tile);
			// Each tile also gets a star client tied to its own stage number.
			tile.AddComponent<starsMateralClient>().stage = s;
		}
		return tiles;
	}

	[Fact]
	public void OpenStageTapSlidesToTheCentreShowsLoadingAndOpensIt()
	{
		var tiles = Stages(0);
		Host.Step(2);
		Play.Click(tiles[1]);
		var loading = GameObject.Find("loading").GetComponent<TextMesh>();
		var shown = new List<string>();
		var x = new float[3];
		// Records each change of the loading text until the stage loads, with nine entries as a
		// limit so a stuck load still ends the loop; x keeps the tile positions from the frame
		// before the load.
		while (Application.loadedLevelName == null && shown.Count < 9)
		{
			if (shown.LastOrDefault() != loading.text) shown.Add(loading.text);
			x = tiles.Take(3).Select(t => t.transform.position.x).ToArray();
			Host.Step();
		}
		// The text starts empty, then Loading gains one dot at a time up to three before the stage
		// opens.
		Assert.Equal(new[] { "", "Loading", "Loading .", "Loading . .", "Loading . . ." }, shown);
		Assert.Equal("C1_Stage_2", Application.loadedLevelName);
		// Stage 2 has slid to the centre and its neighbours lie more than 50 units to each side.
		Assert.InRange(x[1], -0.5f, 0.5f);
		Assert.True(x[0] < -50 && x[2] > 50);
	}

	/// <summary>
	/// Stage 5 unlocks at progress 8; at 7 a tap opens nothing even after 200 frames.
	/// </summary>
	[Theory]
	[InlineData(7, false)]
	[InlineData(8, true)]
	public void StageFiveOpensAtEight(int progress, bool open)
	{
		var tiles = Stages(progress);
		Host.Step(2);
		var fifth = tiles[4].GetComponent<menuStageSelecter>();
		Assert.Equal(open, fifth.unLocked.activeSelf);
		Assert.Equal(!open, fifth.locked.activeSelf);
		Play.Click(tiles[4]);
		Host.Step(200);
		Assert.Equal(open ? "C1_Stage_5" : null, Application.loadedLevelName);
	}

	[Fact]
	public void StageListStartsAtItsSavedPlaceDragsInWholeUnitsSnapsFlingsAndSpringsBack()
	{
		var list = Stages(0)[0].transform.parent;
		// Set after building and before the first step, so the list starts from this saved x.
		PlayerPrefs.SetFloat("stagePos", -80);
		Host.Step(2);
		Assert.Equal(-80, list.position.x);
		Play.Press(new Vector3(400, 100, 0));
		// A 15-pixel drag moves the list by a whole 2 units, from -80 to -78.
		Host.Point(415, 100);
		Host.Step();
		Assert.Equal(-78, list.position.x);
		Play.Release(new Vector3(415, 100, 0));
		// After release it settles back at -80, checked to one decimal.
		Host.Step(100);
		Assert.Equal(-80, list.position.x, 1);
		Play.Press(new Vector3(400, 100, 0));
		// A faster 100-pixel swipe flings the list all the way to 0.
		Host.Point(450, 100);
		Host.Step();
		Play.Release(new Vector3(500, 100, 0));
		Host.Step(200);
		Assert.Equal(0, list.position.x, 1);
		// Pushed out to -400, the list springs back to -360.
		list.position = new Vector3(-400, 0, 0);
		Host.Step(100);
		Assert.Equal(-360, list.position.x, 1);
	}

	[Fact]
	public void EachStageShowsTheStarMaterialOfItsSavedGoals()
	{
		var tiles = Stages(0);
		// Rows are Per, Time, Count for stages 1 to 6: (1,0,0) gives star1, (1,1,0) star2, (1,1,1)
		// star3, (1,0,1) star4, (0,0,0) star5, and (0,1,0) keeps the plain material.
		int[,] saved = { { 1, 0, 0 }, { 1, 1, 0 }, { 1, 1, 1 }, { 1, 0, 1 }, { 0, 0, 0 }, { 0, 1, 0 } };
		for (int s = 0; s < 6; s++)
		{
			PlayerPrefs.SetInt("stage" + (s + 1) + "Per", saved[s, 0]);
			PlayerPrefs.SetInt("stage" + (s + 1) + "Time", saved[s, 1]);
			PlayerPrefs.SetInt("stage" + (s + 1) + "Count", saved[s, 2]);
		}
		Host.Step(2);
		Assert.Equal(new[] { "star1", "star2", "star3", "star4", "star5", "plain" }, tiles.Select(t => t.renderer.sharedMaterial.name));
	}

	[Fact]
	public void BackgroundsTurnDriftScrollAndPickOneOfSeven()
	{
		Play.Fresh();
		// Fifty frames at 0.02 s make one second: the saved angle of 90 grows by y_speed 10 to
		// 100, and each layer's offset x reaches its speed, 1, 2 and 3.
		PlayerPrefs.SetFloat("rotate", 90);
		StageLevel.Obj("turning", 0, 0).AddComponent<rotation>().y_speed = 10;
		var drift = StageLevel.Obj("drift", 0, 0);
		drift.AddComponent<Renderer>().material = new Material("sky");
		drift.AddComponent<textureAnim>();
		var layers = StageLevel.Obj("layers", 0, 0).AddComponent<Renderer>();
		layers.materials = new[] { new Material("a"), new Material("b"), new Material("c") };
		var scroll = layers.gameObject.AddComponent<pauseBackgroundScroll>();
		scroll.speed1 = 1;
		scroll.speed2 = 2;
		scroll.speed3 = 3;
		var back = StageLevel.Obj("background", 0, 0).AddComponent<Renderer>();
		var pick = back.gameObject.AddComponent<RandomBackGround>();
		pick.materials = Enumerable.Range(0, 7).Select(i => new Material("background" + i)).ToArray();
		Host.Step(50);
		Assert.Equal(100, PlayerPrefs.GetFloat("rotate"), 2);
		Assert.NotEqual(new Vector2(0, 0), drift.renderer.materials[0].mainTextureOffset);
		for (int i = 0; i < 3; i++) Assert.Equal(i + 1, layers.materials[i].mainTextureOffset.x, 3);
		// The picked background must be one of the seven given.
		Assert.Contains(back.sharedMaterial, pick.materials);
	}

	[Fact]
	public void ConnectButtonReachesThePlayGamesServiceWhichAnswersConnected()
	{
		Play.Fresh();
		var service = StageLevel.Obj("playGames", 0, 0);
		service.AddComponent<JSUseExample>();
		service.AddComponent<PlayGamesPlugin>();
		Host.Step();
		// Pointer y is written as 480 minus the GUI y, since GUI y runs down from the top of the
		// 480-pixel screen: a press at GUI y 200 logs nothing, one at GUI y 100 gets the connected
		// message logged.
		Play.Press(new Vector3(100, 480 - 200, 0));
		Assert.Empty(Host.logged);
		Play.Press(new Vector3(100, 480 - 100, 0));
		Assert.Equal(new[] { "Player Connected Event received" }, Host.logged);
	}
}
