// The start: plays the engine's part for the game's scripts. It starts the board server, registers
// the scenes, loads one (the first argument, default Gameplay), then reads commands, one a line,
// and after each runs a frame and prints the screen.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Start();
		Host.RealTime = true;
		string scene = args.Length > 0 ? args[0] : "Gameplay";
		if (!Scenes.Has(scene))
		{
			Console.WriteLine("Unknown scene " + scene + "; the scenes are Gameplay, Run and Path.");
			return 1;
		}
		Console.WriteLine("Board server: " + VelrinorBoard.url);
		Host.LoadScene(scene);
		Host.Frame();
		Console.Write(SceneKit.Screen());
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			if (line == "quit")
				break;
			string problem = Run(line);
			if (problem != null)
				Console.WriteLine(problem);
			Console.Write(SceneKit.Screen());
		}
		PlayerPrefs.Save();
		Scenes.Stop();
		return 0;
	}

	/// <summary>One command, then its frames; returns what went wrong, or null.</summary>
	public static string Run(string line)
	{
		string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		string problem = null;
		switch (words[0])
		{
			case "frames":
				Host.Frames(words.Length > 1 && int.TryParse(words[1], out int n) ? n : 1);
				return null;
			case "key":
				if (words.Length < 2 || !Input.PressKey(words[1]))
					problem = "unknown key";
				break;
			case "mouse":
				Input.SetMouse(words.Length > 1 && words[1] == "down");
				break;
			case "type":
				GameObject field = words.Length > 2 ? GameObject.Find(words[1]) : null;
				if (field == null || field.GetComponent<UnityEngine.UI.InputField>() == null)
					problem = "no active input field named " + (words.Length > 1 ? words[1] : "");
				else
					field.GetComponent<UnityEngine.UI.InputField>().text = words[2];
				break;
			case "gizmos":
				Host.DrawGizmos();
				break;
			default:
				problem = words.Length < 2 ? "a click is: <object> <method> [arg]" : SceneKit.Click(words[0], words[1], words.Length > 2 ? words[2] : null);
				break;
		}
		Host.Frame();
		return problem;
	}
}
