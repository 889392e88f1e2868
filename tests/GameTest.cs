using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts on the example's scene with the game's statics as at launch and no save.</summary>
public abstract class GameTest
{
	static Dictionary<FieldInfo, object> launch_values;
	protected static string prefs = Path.Combine (Path.GetTempPath (), "game_tests.prefs");

	protected GameTest ()
	{
		File.Delete (prefs);
		restart ();
	}

	/// <summary>A new start of the game: the statics as at launch, the scene built anew.</summary>
	protected static void restart ()
	{
		var statics = typeof(STATIC_ATTR).Assembly.GetTypes ().SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where (f => !f.IsLiteral && !f.IsInitOnly);
		launch_values = launch_values ?? statics.ToDictionary (f => f, f => copy (f.GetValue (null)));
		foreach (var field in launch_values) field.Key.SetValue (null, copy (field.Value));
		Engine.Reset ();
		UnityEngine.Random.InitState (7);
		PlayerPrefs.path = prefs;
		Scene.build ();
	}

	static object copy (object value) { return value is Array array ? array.Clone () : value; }

	protected static void wait (float seconds) { Engine.Run (seconds); }

	protected static GameObject find (string name) { return Engine.Find (name); }

	protected static T get<T> (string name) { return find (name).GetComponent<T> (); }

	protected static string text (string name) { return get<Text> (name).text; }

	protected static bool played (string name, string clip)
	{
		var source = get<AudioSource> (name);
		return source.isPlaying && source.clip.name == clip;
	}
}
