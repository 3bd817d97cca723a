/*
 * Base of the test classes: its constructor resets every static piece of engine state a test can
 * touch and captures console output. Its helpers load a level with a fixed random seed and read
 * texture names, text, y angles and controllers off objects found by name. get, set and call use
 * reflection to reach fields and methods regardless of access.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Random = UnityEngine.Random;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a level through the example's scene builder on a fresh engine, and reads what a player
/// would see; private state is reached only to set up or read a rule.
/// </summary>
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		// Redirects the engine's log lines into this test's own writer.
		Console.SetOut(output);
		Engine.scene.Clear();
		Engine.quit = false;
		Time.time = 0;
		PlayerPrefs.DeleteAll();
		AdMobAndroid.banners.Clear();
		AudioListener.volume = 1;
		Scenes.register();
	}

	protected static void load(string level, int seed = 1)
	{
		// Seeding first makes random draws during the level's setup repeatable.
		Random.seed = seed;
		Application.LoadLevel(level);
		// The loaded level gets one frame before the test reads it.
		Player.frame();
	}

	protected static GameObject find(string name) { return GameObject.Find(name); }

	protected static string texture(string name)
	{
		Texture t = find(name).renderer.material.mainTexture;
		// A missing texture yields null instead of throwing.
		return t == null ? null : t.name;
	}

	protected static string text(string name) { return find(name).GetComponent<TextMesh>().text; }

	protected static float angle(string name) { return find(name).transform.eulerAngles.y; }

	protected static T controller<T>() where T : Component { return find("Main Camera").GetComponent<T>(); }

	protected static T get<T>(object target, string field)
	{
		// A field name that is not found makes GetField return null, so the call throws.
		return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}

	protected static void set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	protected static void call(object target, string method, params object[] args)
	{
		// Only non-public instance methods are looked up.
		target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
	}

	protected static int count(string texture, string prefix = "Box ")
	{
		// Counts which of the boxes 0 to 8 under the prefix show the texture; a box without a
		// texture throws.
		return Enumerable.Range(0, 9).Count(i => GameObject.Find(prefix + i).renderer.material.mainTexture.name == texture);
	}

	protected static bool[] cells(params int[] marked)
	{
		// An index outside 0 to 8 throws.
		bool[] board = new bool[9];
		foreach (int i in marked) board[i] = true;
		return board;
	}

	/// <summary>
	/// Puts round one's marks on a board as if played: the player's O and the computer's X.
	/// </summary>
	protected static void mark(MonoBehaviour game, int[] player, int[] ai)
	{
		bool[] full = get<bool[]>(game, "is_box_full"), players = get<bool[]>(game, "player_box"), ais = get<bool[]>(game, "ai_box");
		foreach (int i in player) { full[i] = players[i] = true; find("Box " + i).renderer.material.mainTexture = (Texture)Resources.Load("X k O/o"); }
		foreach (int i in ai) { full[i] = ais[i] = true; find("Box " + i).renderer.material.mainTexture = (Texture)Resources.Load("X k O/x"); }
		set(game, "fullBoxNo", player.Length + ai.Length);
	}
}
