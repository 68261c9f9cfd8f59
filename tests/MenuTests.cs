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
}
