// The host's part: the loading scene (Unity's scene file, built in code).
using UnityEngine;
using static Scenes;

/// <summary>
/// LoadingGame with its texts, the 9 zombie models and 2 bosses it shows, and its Button; the
/// whole screen (with its camera) is kept over the mission scene until the Button is tapped.
/// </summary>
public static class LoadingScene
{
	public static void Build()
	{
		Begin();
		GameObject root = Root("LoadingGame", 0, 10000);
		LoadingGame lg = Add<LoadingGame>(root);
		GuiCamera(root, null, 0, 10000);
		lg.Title = Text("Title", root, 0, 300);
		lg.Loading = Text("Loading", root, 0, -300);
		lg.ZombieDesc = Text("ZombieDesc", root, 0, -200);
		lg.ZombieDesc2 = Text("ZombieDesc2", root, 0, -250);
		lg.Zombies = Many(9, i => Model("Zombie" + (i + 1), root));
		lg.ZombiesRenderer = Many(9, i => lg.Zombies[i].renderer);
		lg.Bosses = Many(2, i => Model("Boss" + (i + 1), root));
		lg.Button = Btn("Button", root, lg, "CloseLoader", 0, 10000);
		End();
	}

	static GameObject Model(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<SpriteRenderer>();
		go.SetActive(false);
		return go;
	}
}
