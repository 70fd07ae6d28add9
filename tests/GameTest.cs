using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests' one helper: each test gets a fresh game as the start boots it (the game's statics back to their first
/// values, a temporary data folder, the console captured, scene 0 loaded).
/// </summary>
public abstract class GameTest : IDisposable
{
	static readonly TextWriter Stdout = Console.Out;
	static Dictionary<FieldInfo, object> firstValues;
	protected readonly StringWriter Output = new StringWriter();
	protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		RestoreStatics();
		Directory.CreateDirectory(DataPath);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
		Console.SetOut(Output);
		Program.Boot();
	}

	public void Dispose()
	{
		Host.Reset();
		Console.SetOut(Stdout);
		try { Directory.Delete(DataPath, true); } catch (IOException) { }
	}

	protected static void Frames(int n)
	{
		Host.Frames(n);
	}

	/// <summary>
	/// Enters the match as a player does: the first run lists the maps, the map browser opens, the mode and the map are
	/// picked on it (InitMap puts the mode on the map), and CreateRoom makes the room; OnJoinedRoom → GameInfo.StartGame
	/// loads scene 1, then a frame.
	/// </summary>
	protected static void StartMatch(string map, string mode)
	{
		Frames(20);
		var maps = MapBrowser.Instance;
		maps.Show();
		GameInfo.GameMode = mode;
		maps.SelectedMap = maps.GetMapNumber(map);
		maps.InitMap(maps.SelectedMap);
		maps.CreateRoom();
		Frames(1);
	}

	/// <summary>Runs one of the start's typed commands and gives back what it printed.</summary>
	protected string Run(string command)
	{
		int from = Output.ToString().Length;
		Program.Run(command);
		return Output.ToString().Substring(from);
	}

	/// <summary>The game's static fields as they were before the first test (collections and plain objects copied).</summary>
	static void RestoreStatics()
	{
		const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly;
		var fields = typeof(GameInfo).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => { RuntimeHelpers.RunClassConstructor(t.TypeHandle); return t.GetFields(flags); })
			.Where(f => !f.IsLiteral && !f.IsInitOnly);
		bool first = firstValues == null;
		if (first)
			firstValues = fields.ToDictionary(f => f, f => Copy(f.GetValue(null)));
		else
			foreach (var pair in firstValues)
				pair.Key.SetValue(null, Copy(pair.Value));
	}

	static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);

	static object Copy(object value)
	{
		if (value == null || value is string || value.GetType().IsValueType || value is UnityEngine.Object || value is Delegate)
			return value;
		if (value is Array array)
			return array.Clone();
		if (value is IList list && value.GetType().IsGenericType)
			return Activator.CreateInstance(value.GetType(), list);
		return memberwiseClone.Invoke(value, null);
	}
}
