/*
 * Builds every level in code when the engine asks for one. register gives the engine the level
 * list and the build callback, and prepares the two effect prefabs. build then creates each
 * level's camera, controller, buttons, board cells and text objects under the names the game
 * scripts look up. The helpers stack on one another: quad makes a textured object, button adds a
 * collider and a click script with two textures, and tile turns such a button into a cell whose
 * texture the controller sets. Placeholder clips and textures carry only a name.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each level of the build list with the objects its scripts look up, as the scenes did in
/// Unity. The art is placeholders: a texture or clip named like what it stands for.
/// </summary>
public static class Scenes
{
	public static readonly string[] levels = { "mainMenu", "levelSelect", "Menu", "TicTacToe", "SuddenDeath", "TheTwin", "TicTacBoom", "SubMenu", "Credits", "Site" };

	public static void register()
	{
		// The engine gets the level names, plus this class's build as the callback for loading a
		// level.
		Engine.levels = levels;
		Engine.build = build;
		foreach (string path in new[] { "Sparkles", "Explosion" })
		{
			GameObject prefab = (GameObject)Resources.Load(path);
			// A prefab that already has AnimateTexture was prepared earlier, so a second register
			// adds no duplicate components.
			if (prefab.GetComponent<AnimateTexture>() != null) continue;
			prefab.AddComponent<Renderer>();
			prefab.AddComponent<AnimateTexture>().animateSingle = true;
			prefab.AddComponent<DelayedDestroy>();
		}
	}

	public static void build(string level)
	{
		if (level == "mainMenu")
		{
			controller<MainMenuController>(camera(false, false));
			tile("SoundBtn", 6.5f, 4, "mute off");
			button<ClickLoad>("PlayBtn", 0, 0).levelName = "levelSelect";
			button<ClickURL>("SiteBtn", 0, -2).URL = "https://example.com/";
			ad<adsUIManagerTop>("AdTop");
			ad<adsUIManagerBottom>("AdBottom");
			ad<AdFullScreen>("FullAd");
			// The listener is found by its tag, and DontDestroyOnLoad keeps this single object
			// through every later level load.
			GameObject listener = new GameObject("EventListener");
			listener.tag = "EventListener";
			Object.DontDestroyOnLoad(listener);
		}
		else if (level == "levelSelect")
		{
			controller<LevelSelectController>(camera(false, true));
			tile("SoundBtn", 6.5f, 4, "mute off");
			button<ClickLoad>("ClassicBtn", -3, 1).levelName = "TicTacToe";
			button<ClickLoad>("SuddenDeathBtn", 3, 1).levelName = "SuddenDeath";
			// Twins and Boom sit at x 12 and 18, on the second page that NextBtn reaches by moving
			// the camera to x 15; PrevBtn moves it back to 0.
			button<ClickLoad>("TwinsBtn", 12, 1).levelName = "TheTwin";
			button<ClickLoad>("BoomBtn", 18, 1).levelName = "TicTacBoom";
			ClickLoad back = button<ClickLoad>("BackBtn", -6.5f, -4);
			back.levelName = "mainMenu";
			back.DestroyAd = true;
			back.DestroyFullAdd = true;
			button<ClickMoveCam>("NextBtn", 6.5f, -4).targetPos = new Vector3(15, 0, -10);
			button<ClickMoveCam>("PrevBtn", 8.5f, -4).targetPos = new Vector3(0, 0, -10);
			button<ClickHideShow>("HelpBtn", 0, -4).show = new[] { "HelpPanel" };
			ClickHideShow panel = button<ClickHideShow>("HelpPanel", 0, -1.5f);
			panel.hide = new[] { "HelpPanel" };
			// Like GameOver, the help panel starts turned -180 about y and carries HideOnStart;
			// HelpBtn shows it and clicking the panel hides it.
			panel.transform.eulerAngles = new Vector3(0, -180, 0);
			panel.gameObject.AddComponent<HideOnStart>();
		}
		else if (level == "Menu")
		{
			camera(true, true);
			new GameObject("Menu").AddComponent<MainMenu>().guiskin1 = skin("Play", "Play1", "Credits", "Credits1", "Site", "Site1", "SoundOn");
		}
		else if (level == "SubMenu")
		{
			camera(true, true);
			new GameObject("SubMenu").AddComponent<SubMenu>().guiskin2 = skin("Classic", "Classic2", "SuddenDeath", "SuddenDeath2", "TheTwin", "TheTwin2", "TicTacBoom", "TicTacBoom2");
		}
		else if (level == "TicTacToe" || level == "SuddenDeath" || level == "TheTwin" || level == "TicTacBoom")
			game(level);
		else
			camera(true, true);
	}

	static void game(string level)
	{
		GameObject cam = camera(true, false);
		// These are the text objects the controllers find by name. Classic and Sudden Death also
		// get scorePlayer2 and scoreCPU2, Twins adds DescriptionTxt, and Boom adds
		// AbilityDescription_txt plus one text per ability.
		string[] texts = { "scorePlayer", "scoreCPU", "playerScoreTxt", "aiScoreTxt", "RoundTxt" };
		if (level == "TicTacToe" || level == "SuddenDeath") texts = texts.Concat(new[] { "scorePlayer2", "scoreCPU2" }).ToArray();
		if (level == "TicTacToe") controller<ClassicController>(cam);
		if (level == "SuddenDeath") controller<SuddenDeathController>(cam);
		if (level == "TheTwin") controller<TwinsController>(cam);
		if (level == "TicTacBoom") controller<boomController>(cam);
		// Cells sit 1.6 apart. A single board spans x -1.6 to 1.6 around the centre, while Twins
		// puts board A at -5.6 to -2.4 and board B at 2.4 to 5.6.
		board("Box ", level == "TheTwin" ? -5.6f : -1.6f);
		if (level == "TheTwin") board("BoxB ", 2.4f);
		tile("SoundBtn", 6.5f, 4, "mute off");
		button<ClickEmpty>("ExitBtn", 6.5f, -4);
		if (level == "SuddenDeath") tile("info", -6.5f, 4, "Help screens/Help_screens_Suddem death mode1");
		if (level == "TheTwin")
		{
			tile("info", -6.5f, 4, "Help screens/Help_screens_the twin mode1");
			texts = texts.Append("DescriptionTxt").ToArray();
		}
		if (level == "TicTacBoom")
		{
			tile("info", -6.5f, 4, "Help screens/Help_screens_TicTacBoom1");
			texts = texts.Append("AbilityDescription_txt").ToArray();
			for (int i = 1; i <= 3; i++)
			{
				// Switch i sits at y 3.2 - 1.6i, which gives 1.6, 0 and -1.6. Only the off switch
				// is a clickable tile; the on switch and the icon are plain quads with no texture.
				tile("switch" + i + "_off", 4, 3.2f - 1.6f * i, null);
				quad("switch" + i + "_on", 4, 3.2f - 1.6f * i, null);
				quad("Ability" + i + "_icon", 5.2f, 3.2f - 1.6f * i, null);
				texts = texts.Append("Ability" + i + "_txt").ToArray();
			}
		}
		for (int i = 0; i < texts.Length; i++)
			new GameObject(texts[i]).AddComponent<TextMesh>().transform.position = new Vector3(-7, 3 - 0.6f * i, 0);
		GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = "Round 1";
		GameObject gameOver = quad("GameOver", 0, 0, new Texture { name = "You Won_bg" });
		gameOver.transform.eulerAngles = new Vector3(0, -180, 0);
		gameOver.AddComponent<HideOnStart>();
	}

	static void board(string prefix, float left)
	{
		// Cell i is in column i % 3 and row i / 3, with rows at y 1.6, 0 and -1.6. For example,
		// Box 5 lies at (left + 3.2, 0). The prefix ends in a space, which gives names such as
		// "Box 5".
		for (int i = 0; i < 9; i++)
			tile(prefix + i, left + 1.6f * (i % 3), 1.6f - 1.6f * (i / 3), "X k O/empty");
	}

	/// <summary>
	/// "Main Camera" with music, the pointer, and this scene's banner flags.
	/// </summary>
	static GameObject camera(bool hideTop, bool hideBottom)
	{
		GameObject cam = new GameObject("Main Camera");
		// Camera.main finds this object by its MainCamera tag, and Player.click(name) projects
		// object positions through it.
		cam.tag = "MainCamera";
		// The camera stands ten units in front of the z = 0 plane, where every object is placed.
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
		cam.AddComponent<ClickController>();
		AdsController ads = cam.AddComponent<AdsController>();
		ads.HideAdTop = hideTop;
		ads.HideAdBot = hideBottom;
		cam.audio.Play();
		return cam;
	}

	/// <summary>
	/// The level's controller, with a placeholder clip named like each AudioClip field.
	/// </summary>
	static T controller<T>(GameObject cam) where T : MonoBehaviour, new()
	{
		T script = cam.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(script, new AudioClip { name = field.Name });
		return script;
	}

	static void ad<T>(string tag) where T : MonoBehaviour, new()
	{
		GameObject o = new GameObject(tag);
		o.tag = tag;
		o.AddComponent<T>();
	}

	static GameObject quad(string name, float x, float y, Texture texture)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.AddComponent<Renderer>().material.mainTexture = texture;
		return o;
	}

	/// <summary>
	/// A clickable object with its normal and pressed textures.
	/// </summary>
	static T button<T>(string name, float x, float y) where T : MonoBehaviour, new()
	{
		GameObject o = quad(name, x, y, new Texture { name = name });
		// Boxes 1.5 wide on cells spaced 1.6 apart leave a 0.1 gap, so a click hits at most one
		// cell.
		o.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 0.1f);
		T script = o.AddComponent<T>();
		// T must declare public fields named button and buttonPressed; otherwise GetField returns
		// null and SetValue throws.
		typeof(T).GetField("button").SetValue(script, o.renderer.material.mainTexture);
		typeof(T).GetField("buttonPressed").SetValue(script, new Texture { name = name + " pressed" });
		return script;
	}

	/// <summary>
	/// A ClickEmpty button whose texture the controller sets, so pressing does not change it.
	/// </summary>
	static void tile(string name, float x, float y, string texture)
	{
		ClickEmpty tile = button<ClickEmpty>(name, x, y);
		tile.is_pressed_button_on = false;
		// A null name leaves the cell with no texture; otherwise the texture loaded from Resources
		// replaces the one named after the object.
		tile.renderer.material.mainTexture = texture == null ? null : (Texture)Resources.Load(texture);
	}

	static GUISkin skin(params string[] styles)
	{
		// Makes one GUIStyle per name, in the given order, as the customStyles of a new skin.
		return new GUISkin { customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() };
	}
}
