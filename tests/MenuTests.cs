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
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("mapSkuCreated", -1));
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void SoundSwitchFlipsThePrefItsTextureAndTheMusic()
	{
		Play.Fresh();
		PlayerPrefs.SetInt("sound", 1);
		var click = StageLevel.Obj("clickSource", 0, 0).AddComponent<AudioSource>();
		var music = StageLevel.Obj("musicBox(Clone)", 0, 0).AddComponent<AudioSource>();
		var toggle = StageLevel.Text("sound", 0, 0, null, true);
		var texture = toggle.AddComponent<Renderer>().material = new Material("sound");
		toggle.AddComponent<buttonSound>();
		Host.Step();
		Play.Click(new Vector3(700, 50, 0));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(music.enabled);
		Play.Click(toggle);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal(new Vector2(0.5f, 0), toggle.renderer.material.mainTextureOffset);
		Assert.False(music.enabled);
		Assert.False(click.isPlaying);
		Play.Click(toggle);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(new Vector2(0, 0), toggle.renderer.material.mainTextureOffset);
		Assert.True(music.enabled);
		Assert.True(click.isPlaying);
		Assert.Equal(0.2f, click.time);
	}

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
		Play.Release(new Vector3(700, 50, 0));
		Assert.Equal(4, b.transform.localScale.x);
		Assert.Null(Application.loadedLevelName);
		Object.Destroy(b);
		Play.Click(MenuButton("RateUs", false));
		Assert.StartsWith("market://details?id=", Assert.Single(Host.opened));
		Play.Click(MenuButton("RemoveAds", false));
		Assert.Contains("Remove Ads clicked", Host.logged);
	}

	[Fact]
	public void CreditsSwapThePlayButtonForBackAndBack()
	{
		Play.Fresh();
		var play = StageLevel.Obj("playButton", 0, 10);
		var label = StageLevel.Obj("label", 0, 0, 1, play);
		label.SetActive(false);
		var back = StageLevel.Text("credits", 0, -10, null, true);
		var credits = back.AddComponent<creditsButton>();
		credits.isItScene = true;
		credits.playButton = play;
		credits.backButton = back;
		credits.creditsGo = StageLevel.Text("creditsText", 0, 0);
		Host.Step();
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
		Play.Press(stages);
		Assert.Equal("stages", Application.loadedLevelName);
		Play.Fresh();
		var menu = StageLevel.Text("menuText", 0, 0, null, true);
		menu.AddComponent<backToMenu>().stageText = menu;
		Host.Step();
		Play.Press(menu);
		Assert.Equal("menu", Application.loadedLevelName);
	}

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
		return box;
	}

	[Fact]
	public void MusicIsMadeOnceKeptAcrossLoadsAndTakesTheStageBandsClip()
	{
		Play.Fresh();
		PlayerPrefs.SetInt("sound", 1);
		var prefab = Host.Prefab(MusicBox(Clip2));
		Host.builders["menu"] = () => StageLevel.Obj("loader", 0, 0).AddComponent<musicLoader>().musicSource = prefab;
		Application.LoadLevel("menu");
		Host.Step(3);
		var music = GameObject.Find("musicBox(Clone)");
		Assert.True(music.audio.isPlaying);
		Application.LoadLevel(15);
		Host.Step();
		StageLevel.Obj("changer", 0, 0).AddComponent<musicChanger>();
		Host.Step(500);
		Assert.True(music);
		Assert.Equal(Clip1, music.audio.clip);
		Assert.Equal(1, music.audio.volume);
		Application.LoadLevel("menu");
		Host.Step(3);
		Assert.Equal(music, GameObject.Find("musicBox(Clone)"));
		Object.Destroy(music);
		Host.Step();
		Assert.Null(GameObject.Find("musicBox(Clone)"));
	}

	[Fact]
	public void MusicWithSoundOffStopsOneFrameAfterItStarts()
	{
		Play.Fresh();
		StageLevel.Obj("loader", 0, 0).AddComponent<musicLoader>().musicSource = Host.Prefab(MusicBox(Clip1));
		Host.Step();
		var music = GameObject.Find("musicBox(Clone)");
		Assert.True(music.audio.isPlaying);
		Host.Step();
		Assert.False(music.audio.isPlaying);
	}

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
		pauseMenu.stage = stage;
		StageLevel.Obj("changer", 0, 0).AddComponent<musicChanger>();
		Host.Step(500);
		Assert.Equal(clip, music.audio.clip.name);
	}
}
