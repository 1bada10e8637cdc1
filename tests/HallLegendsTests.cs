/*
 * Opens the Hall of Legends with one Towers achievement unlocked, then checks which portraits show
 * and how Next, Prev and Exit move the camera.
 */
using UnityEngine;
using Xunit;

public class HallLegendsTests
{
	static void OpenWithTowersAchievement(int id)
	{
		string prefs = Play.FreshPrefs();
		// Written before booting: Boot points PlayerPrefs at this same file, which reloads it, and
		// Set has already saved the key there.
		PlayerPrefs.SetInt("ach_towers_" + id, 1);
		Play.Boot("HallLegends", GamePicks.Towers, prefs);
		Play.Do("wait 1");
	}

	[Fact]
	public void OnlyUnlockedPicturesShowTheirPortrait()
	{
		OpenWithTowersAchievement(3);
		Material[] unlocked = Play.Find<MeshRenderer>("Picture3").materials, locked = Play.Find<MeshRenderer>("Picture4").materials;
		Assert.Equal("hh_pic3", unlocked[1].mainTexture.name);
		Assert.Equal("hh_level3", unlocked[2].mainTexture.name);
		// A locked picture has no portrait texture but keeps its level label.
		Assert.Null(locked[1].mainTexture);
		Assert.Equal("hh_level4", locked[2].mainTexture.name);
		Assert.Equal("level_portrait_tower", Play.Find<MeshRenderer>("BigPicture").materials[0].mainTexture.name);
	}

	[Fact]
	public void NextAndPrevGlideAndWrapAndExitLoadsMainMenu()
	{
		OpenWithTowersAchievement(0);
		var hall = Play.Find<HallLegendsScript>();
		// Distance from the hall's transform to location v; under 0.01 counts as arrived.
		System.Func<int, float> away = v => (hall.Loc[v].transform.position - hall.transform.position).magnitude;
		Play.Do("wait 3");
		Assert.True(away(6) < 0.01f);
		// The camera glides: some way along a moment after the press, there a few seconds on.
		Play.Do("click Next", "wait 0.1");
		Assert.InRange(away(0), 5f, 35f);
		Play.Do("wait 4");
		Assert.True(away(0) < 0.01f);
		// Prev from location 0 wraps back to location 6.
		Play.Do("click Prev", "wait 4");
		Assert.True(away(6) < 0.01f);
		Play.Do("click Exit", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
