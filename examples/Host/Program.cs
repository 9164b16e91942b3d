// The host's start: `dotnet run --project examples/Host` plays the game from standard input.
using System;
using System.IO;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Saves progress in a folder it names (the first argument, else "game-host-save" under the user's home),
/// registers the scenes, starts the first scene and runs the commands, one a line: tap NAME,
/// touch NAME, release, key escape, wait SECONDS, show. The end of the input or Application.Quit ends the program.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string folder = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "game-host-save");
		Directory.CreateDirectory(folder);
		PlayerPrefs.Folder = folder;
		Console.WriteLine("saving in " + folder);
		Scenes.Register();
		Host.Start();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
				continue;
			string arg = w.Length > 1 ? w[1].Trim() : "";
			float seconds;
			switch (w[0])
			{
				case "tap": Host.Tap(arg); break;
				case "touch": Host.Touch(arg); break;
				case "release": Host.Release(); break;
				case "key": if (!Host.Key(arg)) Console.WriteLine("unknown key " + arg); break;
				case "wait":
					if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Host.Wait(seconds);
					else Console.WriteLine("wait SECONDS");
					break;
				case "show": Console.Write(Host.Show()); break;
				default: Console.WriteLine("unknown command " + w[0]); break;
			}
		}
		// Unity saves the preferences when the game quits.
		PlayerPrefs.Save();
	}
}
