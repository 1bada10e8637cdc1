using UnityEngine;
using Xunit;

public class HallLegendsTests
{
	static void OpenWithTowersAchievement(int id)
	{
		string prefs = Play.FreshPrefs();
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
		Assert.Null(locked[1].mainTexture);
		Assert.Equal("hh_level4", locked[2].mainTexture.name);
		Assert.Equal("level_portrait_tower", Play.Find<MeshRenderer>("BigPicture").materials[0].mainTexture.name);
	}

	[Fact]
	public void NextAndPrevWrapAndExitLoadsMainMenu()
	{
		OpenWithTowersAchievement(0);
		var hall = Play.Find<HallLegendsScript>();
		Assert.Equal(hall.Loc[6].transform.position, hall.transform.position);
		Play.Do("click Next", "wait 1.1");
		Assert.Equal(hall.Loc[0].transform.position, hall.transform.position);
		Play.Do("click Prev", "wait 1.1");
		Assert.Equal(hall.Loc[6].transform.position, hall.transform.position);
		Play.Do("click Exit", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
