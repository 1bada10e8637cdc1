// The splash and the main menu.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The first scene: the settings holder and the splash.</summary>
	static void DevScreen()
	{
		MainCamera(0, 0, -10);
		Make("Globals", 0, 0, 0).AddComponent<Globals>();
		Make("DevScreen", 0, 0, 0).AddComponent<DevScreenScript>();
		Look(Make("Splash", 0, 0, 5), "devscreen");
	}

	/// <summary>
	/// Each row is one menu group: its first entry names the group object, then come pairs of
	/// object name and shown text, one pair per button.
	/// </summary>
	static readonly string[][] MenuTexts =
	{
		new[] { "MenuText_Main", "Text_NewGame", "New Game", "Text_HallLegends", "Hall of Legends", "Text_Options", "Options",
			"Text_Help", "Help", "Text_Online", "Online", "Text_Quit", "Quit" },
		new[] { "MenuText_Pick", "Text_Tower", "Towers", "Text_Elevens", "Elevens", "Text_Back1", "Back" },
		new[] { "MenuText_Type", "Text_Casual", "Casual", "Text_Combat", "Combat", "Text_Back2", "Back" },
		new[] { "MenuText_Help", "Text_Settings", "Settings", "Text_Back3", "Back" },
	};

	/// <summary>The hanging menu board, above the heights it is lowered to, with a text group for each menu.</summary>
	static void MainMenu()
	{
		MainCamera(0, 18, -16);
		GameObject board = Make("MenuBoard", 0, 30, 0);
		// The half turn about y mirrors the board's local x and z in the world, so the texts laid
		// out below keep their local positions but show flipped left to right.
		board.transform.rotation = Quaternion.Euler(0, 180, 0);
		board.AddComponent<AudioSource>();
		Look(board, "menu_board");
		var menu = board.AddComponent<MenuTextProcessor>();
		menu.MoveSpeed = 10;
		menu.RotateSpeed = 2;
		menu.audioChains = Sound("chains");
		menu.audioSelect = Sound("select");
		var groups = new GameObject[MenuTexts.Length];
		for (int g = 0; g < MenuTexts.Length; g++)
		{
			string[] names = MenuTexts[g];
			groups[g] = Make(names[0], 0, 0, -0.5f, board.transform);
			// i walks the pairs, so the button text is names[i + 1]; each group gets its own
			// column x = 4 - 2g, and buttons step down by 2, e.g. group 1 (Pick) puts Towers at
			// (2, 0), Elevens at (2, -2) and Back at (2, -4).
			for (int i = 1; i < names.Length; i += 2)
				Box(Text(names[i], names[i + 1], 4 - 2 * g, 1 - i, 0, groups[g].transform).gameObject, 1.8f, 0.8f, 0.2f);
		}
		menu.MenuText_Main = groups[0];
		menu.MenuText_Pick = groups[1];
		menu.MenuText_Type = groups[2];
		menu.MenuText_Help = groups[3];

		var processor = Make("MainMenu", 0, 0, 0).AddComponent<MainMenuProcessor>();
		processor.MenuBoards = menu;
		// The name text starts empty and stands apart from the board, at (0, 12, 2).
		processor.theName = Text("PlayerName", "", 0, 12, 2);
	}
}
