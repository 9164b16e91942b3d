// The host's part: the scene "Intro_level1" (Unity's scene file, built in code).
using UnityEngine;
using static Scenes;

/// <summary>The launch screen: the Loader with its "Loading..." text and the camera that shows it, kept while the menu loads.</summary>
public static class IntroScene
{
	public static void Build()
	{
		Begin();
		GameObject root = Root("Loader", 0, -10000);
		GuiCamera(root, null, 0, -10000);
		Loader loader = Add<Loader>(root);
		loader.Loading = Text("Loading", root);
		loader.Button = Obj("Button", root);
		End();
	}
}
