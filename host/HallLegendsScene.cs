// The Hall of Legends gallery.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Fourteen pictures on a wall, a viewpoint in front of each pair, and the buttons riding with the camera.</summary>
	static void HallLegends()
	{
		Camera camera = MainCamera(0, 0, 0);
		var hall = camera.gameObject.AddComponent<HallLegendsScript>();
		hall.LookingLight = Make("LookingLight", 0, 0, 0, camera.transform).AddComponent<Light>();
		hall.rotSpeed = 2;
		hall.moveSpeed = 2;
		hall.Loc = new GameObject[7];
		hall.Target = new GameObject[7];
		for (int i = 0; i < 14; i++)
		{
			GameObject picture = Make("Picture" + i, i * 3 - 19.5f, 0, 10);
			Look(picture, "hh_frame", null, null);
			picture.AddComponent<HallLegendPicture>().picNumber = i;
		}
		for (int v = 0; v < 7; v++)
		{
			hall.Loc[v] = Make("Loc" + v, v * 6 - 18, 0, 4);
			hall.Target[v] = Make("Target" + v, v * 6 - 18, 0, 10);
		}
		GameObject big = Make("BigPicture", 0, 4, 10);
		Look(big, (string)null);
		big.AddComponent<HallLegendsBigPicture>();
		string[] buttons = { "Prev", "Exit", "Next" };
		for (int b = 0; b < 3; b++)
		{
			GameObject button = Make(buttons[b], b * 1.5f - 1.5f, -1.5f, 3, camera.transform);
			Look(button, "button_" + buttons[b].ToLower());
			Box(button, 0.8f, 0.4f, 0.1f);
		}
	}
}
