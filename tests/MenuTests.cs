/*
 * Starts from DevScreen, then checks leaving it for MainMenu and the menu paths to New Game,
 * Options and the Hall of Legends.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// DevScreen is left on its own after about three seconds (still there at 2.9, gone by 3.1) or
	/// at once on Space.
	/// </summary>
	[Theory]
	[InlineData("wait 2.9", "wait 0.2")]
	[InlineData("wait 0.1", "key Space")]
	public void BootKeepsGlobalsSavesDefaultsAndReachesMainMenu(string before, string loads)
	{
		string prefs = Play.FreshPrefs();
		PlayerPrefs.SetString("PlayerName", "ann@example.com");
		Play.Start("DevScreen", prefs);
		Play.Do(before);
		Assert.Equal("DevScreen", Application.loadedLevelName);
		Play.Do(loads, "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.NotNull(Play.Find<Globals>());
		Assert.Equal("ann@example.com", Play.Find<TextMesh>("PlayerName").text);
		// The prefs file started with only the player name, so these volume defaults of 1 were
		// written on the way in.
		Assert.Equal(1f, PlayerPrefs.GetFloat("SoundVolume"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.True(PlayerPrefs.HasKey("ach_elevens_13") && PlayerPrefs.HasKey("score_towers_13"));
	}

	static Globals ToMainMenu()
	{
		Play.Start("DevScreen");
		// Space skips the DevScreen wait.
		Play.Do("key Space", "wait 2");
		return Play.Find<Globals>();
	}

	[Fact]
	public void NewGameThenTowerLoadsTowerAttack()
	{
		Globals globals = ToMainMenu();
		// Set to Elevens first so the check shows that clicking Tower switches the pick to Towers.
		globals.gamePick = GamePicks.Elevens;
		Play.Do("click Text_NewGame", "wait 3", "click Text_Tower", "wait 2");
		Assert.Equal("TowerAttack", Application.loadedLevelName);
		Assert.Equal(GamePicks.Towers, globals.gamePick);
	}

	[Fact]
	public void OptionsShowsItsBoardAndBack3Returns()
	{
		ToMainMenu();
		// The second click lands while the board rises, and is ignored.
		Play.Do("click Text_Options", "click Text_Quit", "wait 3");
		Assert.False(Engine.quitting);
		Assert.NotNull(GameObject.Find("Text_Settings"));
		Assert.Null(GameObject.Find("Text_NewGame"));
		Assert.Equal(21.5f, GameObject.Find("MenuBoard").transform.position.y);
		Play.Do("click Text_Back3", "wait 3");
		Assert.NotNull(GameObject.Find("Text_NewGame"));
		Assert.Null(GameObject.Find("Text_Settings"));
	}

	[Fact]
	public void HallOfLegendsThenElevensLoadsHallLegends()
	{
		Globals globals = ToMainMenu();
		Play.Do("click Text_HallLegends", "wait 3", "click Text_Elevens", "wait 2");
		Assert.Equal("HallLegends", Application.loadedLevelName);
		Assert.Equal(GamePicks.Elevens, globals.gamePick);
	}
}
