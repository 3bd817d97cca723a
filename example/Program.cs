/*
 * Drives the game from text commands. Main loads the first level, and a named level when one is
 * given, then reads lines from standard input until the engine quits or input ends. Each line
 * becomes one of these: a click at a pixel or on a named object, a key press, a wait counted in
 * fixed frames, or a dump of the scene. Every action moves the engine on through frame, which
 * clears the key and button sets afterwards. So a key press lasts exactly one frame, and a click
 * takes two frames, one down and one up.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part of playing: runs frames and passes the pointer and keys on.
/// </summary>
public static class Player
{
	public const float step = 1f / 30;

	public static void frame()
	{
		Engine.frame(step);
		// The key and button sets are emptied after the frame that saw them, so each entry lasts
		// one frame only.
		Input.keys.Clear();
		Input.keysDown.Clear();
		Input.buttonsDown.Clear();
		Input.buttonsUp.Clear();
	}

	/// <summary>
	/// The pointer pressed and released at a screen point (y from the bottom), a frame each.
	/// </summary>
	static void press(Vector3 point)
	{
		Input.mousePosition = point;
		Input.buttonsDown.Add(0);
		frame();
		Input.buttonsUp.Add(0);
		frame();
	}

	/// <summary>
	/// A click at X, Y pixels from the top left of the screen, as the IMGUI menus lay out.
	/// </summary>
	public static void click(float x, float y)
	{
		press(new Vector3(x, Screen.height - y, 0));
	}

	public static void click(string name)
	{
		GameObject target = GameObject.Find(name);
		// A missing object gets (-1, -1), which fails the bounds test below, so it is reported
		// like an off-screen one.
		Vector3 point = target == null ? new Vector3(-1, -1, 0) : Camera.main.WorldToScreenPoint(target.transform.position);
		if (point.x < 0 || point.x > Screen.width || point.y < 0 || point.y > Screen.height)
			Console.Error.WriteLine(name + " is not on the screen");
		else
			press(point);
	}

	public static void key(KeyCode key)
	{
		Input.keys.Add(key);
		Input.keysDown.Add(key);
		frame();
	}

	public static void wait(float seconds)
	{
		// The time is rounded to whole frames: wait(2.5) runs 75 frames and wait(1) runs 30.
		for (int i = 0; i < Math.Round(seconds / step); i++)
			frame();
	}

	public static void show()
	{
		// Sorting names ordinally keeps the dump's order independent of creation order and
		// culture.
		foreach (GameObject o in Engine.scene.OrderBy(o => o.name, StringComparer.Ordinal))
		{
			string line = o.name + " " + o.transform.position + " y=" + o.transform.eulerAngles.y;
			if (o.renderer != null)
			{
				Material material = o.renderer.material;
				if (material.mainTexture != null) line += " texture=\"" + material.mainTexture.name + "\"";
				if (material.mainTextureOffset.x != 0 || material.mainTextureOffset.y != 0) line += " offset=" + material.mainTextureOffset;
				if (material.mainTextureScale.x != 1 || material.mainTextureScale.y != 1) line += " scale=" + material.mainTextureScale;
			}
			if (o.GetComponent<TextMesh>() != null) line += " text=\"" + o.GetComponent<TextMesh>().text + "\"";
			Console.WriteLine(line);
		}
		foreach (string control in GUI.drawn)
			Console.WriteLine(control);
	}

	public static void command(string line)
	{
		string[] words = line.Split(' ');
		float x, y;
		// "click 3 4" parses as a pixel click. "click Box 4" fails the float parse and falls to
		// the next branch, where Substring(6) drops "click " and keeps the rest, spaces included,
		// as the name.
		if (words[0] == "click" && words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			click(x, y);
		else if (words[0] == "click" && words.Length > 1)
			click(line.Substring(6));
		else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode held))
			key(held);
		else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
			wait(x);
		else if (line == "show")
			show();
		else if (line != "")
			Console.Error.WriteLine("unknown command: " + line + " (click NAME, click X Y, key Escape, wait SECONDS, show)");
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		// Number parsing and formatting then do not depend on the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.register();
		// The first level is loaded even when another is named, because only its build makes the
		// EventListener object that is kept across loads.
		Application.LoadLevel(Scenes.levels[0]);
		Player.frame();
		if (args.Length > 0)
		{
			Application.LoadLevel(args[0]);
			Player.frame();
		}
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Player.command(line.Trim());
	}
}
