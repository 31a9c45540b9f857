// Test helper: a fresh game (empty PlayerPrefs folder, every static back to its start, a new
// board server) with a scene loaded through the example's own code, and the user's commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static string DataPath;

	/// <summary>Fresh statics and PlayerPrefs, then the scene and its first frame.</summary>
	public static void Fresh(string scene = "Gameplay", bool keepData = false)
	{
		if (!keepData)
		{
			DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"), "files");
			Directory.CreateDirectory(DataPath);
			Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
		}
		Host.Echo = false;
		Host.RealTime = false;
		Host.Reset();
		ResetStatics();
		Scenes.Stop();
		Scenes.Start();
		Host.LoadScene(scene);
		Host.Frame();
	}

	static Dictionary<FieldInfo, object> initial;

	/// <summary>
	/// Every static of the game's scripts and of the stand-ins (the engine's own aside) back to the
	/// value it had at start: arrays copied again, empty collections made anew.
	/// </summary>
	static void ResetStatics()
	{
		if (initial == null)
		{
			var types = typeof(Game).Assembly.GetTypes().Concat(typeof(Host).Assembly.GetTypes().Where(t => t.Namespace != "UnityEngine"))
				.Where(t => !t.IsGenericTypeDefinition).ToList();
			foreach (Type t in types)
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			initial = types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Where(f => !f.IsLiteral).ToDictionary(f => f, f => Copy(f.GetValue(null)));
		}
		foreach (var field in initial)
		{
			if (!field.Key.IsInitOnly)
				field.Key.SetValue(null, Copy(field.Value));
			else if (field.Value is ICollection collection && collection.Count == 0)
				field.Key.FieldType.GetMethod("Clear", Type.EmptyTypes)?.Invoke(field.Key.GetValue(null), null);
		}
	}

	static object Copy(object value)
	{
		if (value is Array array)
			return array.Clone();
		if (value is ICollection collection && collection.Count == 0 && value.GetType().GetConstructor(Type.EmptyTypes) != null)
			return Activator.CreateInstance(value.GetType());
		return value;
	}

	/// <summary>Commands as a user types them into the example; each must go through.</summary>
	public static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Assert.Null(Program.Run(line));
	}

	/// <summary>Runs frames until the condition holds (board requests take real time).</summary>
	public static void Until(Func<bool> condition)
	{
		for (int i = 0; i < 500 && !condition(); i++)
		{
			Thread.Sleep(5);
			Host.Frame();
		}
		Assert.True(condition());
	}

	public static string Screen()
	{
		return SceneKit.Screen();
	}

	public static bool Logged(string part)
	{
		return Host.Log.Any(l => l.Contains(part));
	}

	/// <summary>No exception was logged by the engine's message calls.</summary>
	public static void NoErrors()
	{
		Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
	}

	public static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}
}
