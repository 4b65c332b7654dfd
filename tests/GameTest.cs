using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a PlayerPrefs file of its own and the game's static state as at start,
/// and drives the example's scenes with the example's commands.
/// </summary>
public abstract class GameTest
{
	static readonly Type[] stateful = { typeof(GameConstants), typeof(FPS), typeof(ShootingC), typeof(MissionSelectionScript) };
	static readonly Dictionary<FieldInfo, object> start = new Dictionary<FieldInfo, object>();

	static GameTest()
	{
		FreshPlayerPrefs();
		foreach (FieldInfo field in stateful.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral))
			start[field] = field.GetValue(null);
	}

	protected GameTest()
	{
		FreshPlayerPrefs();
		foreach (KeyValuePair<FieldInfo, object> field in start) field.Key.SetValue(null, field.Value is int[] table ? table.Clone() : field.Value);
		Host.MouseHeld = false;
		Host.Errors = 0;
		Scenes.Register();
	}

	static void FreshPlayerPrefs()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "playerprefs-" + Guid.NewGuid() + ".txt"));
		PlayerPrefs.DeleteAll();
	}

	/// <summary>Loads the scene and runs its first frame, where the scripts start.</summary>
	protected static void Load(string scene)
	{
		Host.Load(scene);
		Host.Frame();
	}

	/// <summary>Sets the game's level number and loads its level scene.</summary>
	protected static void LoadLevel(int level)
	{
		GameConstants.levelNo = level;
		Load("Level" + level);
	}

	protected static void Run(params string[] words) { Program.Run(words); }

	protected static GameObject Obj(string name) { return Host.Objects.First(g => g.name == name); }

	protected static T Script<T>(string name) { return Obj(name).GetComponent<T>(); }

	protected static bool Playing(string name, string clip) { return Script<Animation>(name).IsPlaying(clip); }
}
