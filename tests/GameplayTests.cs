/*
 * Plays each game mode and menu end to end through the Play base. Every test loads a level by name
 * and drives it with clicks, key presses, frames and waits. It then checks box textures, text
 * meshes, y angles, the loaded level index and the console lines the engine writes. The base
 * constructor clears the captured output once per test, so lines from every level loaded within
 * one test pile up; later checks therefore use Contains, EndsWith or line counts rather than
 * equality.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a feature, played through the example's scenes as a player would.
/// </summary>
public class GameplayTests : Play
{
	[Fact]
	public void classic_match_is_played_to_its_end_screen()
	{
		load("TicTacToe");
		// The default seed of 1 makes the computer's replies repeatable; the player's O shows at
		// once.
		Player.click("Box 4");
		Assert.Equal("X k O/o", texture("Box 4"));
		// The computer's X appears only after a delay, so three seconds pass before it is counted.
		Player.wait(3);
		Assert.Equal(1, count("X k O/x"));
		Assert.Contains("sound played: xSound", output.ToString());
		// The cap of 60 turns makes a match that never ends fail the final check instead of
		// hanging; each turn clicks every box in a fixed order so whichever boxes are still empty
		// get taken.
		for (int turn = 0; turn < 60 && angle("GameOver") == 0; turn++)
		{
			foreach (int i in new[] { 4, 0, 2, 6, 8, 1, 3, 5, 7 })
				Player.click("Box " + i);
			Player.wait(3);
		}
		// GameOver turned to -180 means the end screen faces the camera; it reads 0 while hidden.
		Assert.Equal(-180, angle("GameOver"));
		Assert.Equal("", text("RoundTxt"));
		Assert.Equal(text("scorePlayer"), text("playerScoreTxt"));
		// One side must have reached three wins, shown as III in its score text.
		Assert.Contains("III", new[] { text("scorePlayer"), text("scoreCPU") });
	}

	[Fact]
	public void sudden_death_explodes_the_four_oldest_marks_of_a_full_board()
	{
		load("SuddenDeath");
		SuddenDeathController game = controller<SuddenDeathController>();
		// Eight boxes are filled, O on 4, 1, 5 and X on 0, 2, 7, 3, 8, leaving only 6;
		// firstChoices then lists the order these marks count as made, oldest first.
		mark(game, new[] { 4, 1, 5 }, new[] { 0, 2, 7, 3, 8 });
		set(game, "firstChoices", new List<int> { 0, 4, 2, 1, 7, 5, 3, 8 });
		Player.click("Box 6");
		// Filling 6 completes the board, so the four oldest entries, 0, 4, 2 and 1, are cleared,
		// one explosion each.
		foreach (int i in new[] { 0, 4, 2, 1 })
			Assert.Equal("X k O/empty", texture("Box " + i));
		Assert.Equal(new[] { "X k O/x", "X k O/o", "X k O/o", "X k O/x", "X k O/x" }, new[] { 7, 5, 6, 3, 8 }.Select(i => texture("Box " + i)));
		Assert.Contains("sound played: boomSound", output.ToString());
		Assert.Equal(4, Engine.scene.Count(o => o.name == "Explosion(Clone)"));
		Player.wait(3);
		Assert.Equal("Round 1", text("RoundTxt"));
		// Boxes 7, 3 and 8 kept their X, and the computer adds one more: 3 + 1 = 4.
		Assert.Equal(4, count("X k O/x"));
	}

	[Fact]
	public void twins_move_is_teleported_to_the_other_board_and_told()
	{
		// With seed 38 the random draw teleports the very first move.
		load("TheTwin", 38);
		Player.click("Box 4");
		Assert.Equal("Your piece was teleported to the other board!", text("DescriptionTxt"));
		Assert.Equal("X k O/o", texture("BoxB 4"));
		Assert.Equal("X k O/empty", texture("Box 4"));
		Assert.Contains("sound played: teleport", output.ToString());
		Player.wait(3);
		// Across both boards only two marks exist: the player's teleported O and the computer's
		// one reply.
		Assert.Equal(2, count("X k O/x") + count("X k O/x", "BoxB ") + count("X k O/o") + count("X k O/o", "BoxB "));
	}

	[Fact]
	public void boom_switch_then_a_box_uses_the_ability()
	{
		load("TicTacBoom");
		boomController game = controller<boomController>();
		set(game, "ability2", 2);
		// Pressing the off switch turns its on image to 180 and the off image to 0, arming the
		// block ability; the next box click blocks that box instead of placing an O.
		Player.click("switch2_off");
		Assert.Equal(180, angle("switch2_on"));
		Assert.Equal(0, angle("switch2_off"));
		Assert.Equal("Click an empty box to block it!", text("AbilityDescription_txt"));
		Player.click("Box 0");
		Assert.Equal("X k O/blocked", texture("Box 0"));
		Assert.Equal("A position has been blocked!", text("AbilityDescription_txt"));
		Player.wait(3);
		Assert.Equal(1, count("X k O/x"));
	}

	[Fact]
	public void sound_button_mutes_and_the_next_level_starts_muted()
	{
		load("mainMenu");
		Player.click("SoundBtn");
		Assert.Equal("mute on", texture("SoundBtn"));
		// Muting is stored as 0 in the sound pref, which the next level reads.
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.EndsWith("music stopped: music\n", output.ToString().Replace("\r", ""));
		Player.click("PlayBtn");
		// One frame lets the loaded level apply the stored pref before it is checked.
		Player.frame();
		Assert.Equal("mute on", texture("SoundBtn"));
		Assert.False(find("Main Camera").audio.isPlaying);
	}

	[Fact]
	public void info_cycles_the_help_screens()
	{
		load("SuddenDeath");
		Player.click("info");
		Assert.Equal("Help screens/Help_screens_Suddem death mode2", texture("info"));
		Player.click("info");
		Assert.Equal("Help screens/Help_screens_Suddem death mode1", texture("info"));
		Assert.Contains("sound played: buttonSound", output.ToString());
	}

	[Fact]
	public void exit_button_and_escape_walk_back_to_quitting()
	{
		load("TheTwin");
		Player.click("ExitBtn");
		Assert.True(Engine.quit);
		Assert.Contains("sound played: buttonSound\nquit", output.ToString().Replace("\r", ""));
		// Reset so the next part can detect a second quit.
		Engine.quit = false;
		load("TicTacBoom");
		// Escape steps back one level per press: TicTacBoom to level 1, then to level 0, then
		// quitting; a frame between presses lets each new level run.
		Player.key(KeyCode.Escape);
		Assert.Equal(1, Application.loadedLevel);
		Player.frame();
		Player.key(KeyCode.Escape);
		Assert.Equal(0, Application.loadedLevel);
		Player.frame();
		Player.key(KeyCode.Escape);
		Assert.True(Engine.quit);
		Engine.quit = false;
		load("levelSelect");
		Player.key(KeyCode.Escape);
		// Holding Escape down over the next frame must not count as a new press, so the main menu
		// stays loaded.
		Input.keys.Add(KeyCode.Escape);
		Player.frame();
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Engine.quit);
	}

	[Fact]
	public void level_select_buttons_show_hide_move_the_camera_and_load()
	{
		load("levelSelect");
		Assert.Equal(0, angle("HelpPanel"));
		Player.click("HelpBtn");
		Assert.Equal(-180, angle("HelpPanel"));
		Player.click("HelpPanel");
		Assert.Equal(0, angle("HelpPanel"));
		Player.click("NextBtn");
		Assert.Equal(15, find("Main Camera").transform.position.x);
		// Pressing over BoomBtn swaps in its pressed texture; releasing with the pointer moved
		// away still loads level 6.
		Input.mousePosition = Camera.main.WorldToScreenPoint(find("BoomBtn").transform.position);
		Input.buttonsDown.Add(0);
		Player.frame();
		Assert.Equal("BoomBtn pressed", texture("BoomBtn"));
		Input.mousePosition = new Vector3(0, 0, 0);
		Input.buttonsUp.Add(0);
		Player.frame();
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void url_button_opens_its_url_on_release()
	{
		load("mainMenu");
		Player.click("SiteBtn");
		Assert.Contains("sound played: buttonSound\nURL opened: https://example.com/", output.ToString().Replace("\r", ""));
		// On release the texture returns to its unpressed name.
		Assert.Equal("SiteBtn", texture("SiteBtn"));
	}

	[Fact]
	public void effects_animate_once_and_go_after_two_seconds()
	{
		load("TicTacToe");
		Assert.Equal(0, angle("GameOver"));
		Player.click("Box 0");
		GameObject sparkles = find("Sparkles(Clone)");
		// After 1.2 seconds the single play has finished, clearing its flag; after one more second
		// the effect is removed.
		Player.wait(1.2f);
		Assert.False(sparkles.GetComponent<AnimateTexture>().animateSingle);
		Assert.Equal(0.5f, sparkles.renderer.material.mainTextureOffset.x);
		Player.wait(1);
		Assert.DoesNotContain(sparkles, Engine.scene);
	}

	[Fact]
	public void banners_are_made_once_and_the_interstitial_shows_once_in_a_game()
	{
		load("mainMenu");
		Assert.Equal(new[] { AdMobAdPlacement.Top_Center, AdMobAdPlacement.Bottom_Center }, AdMobAndroid.banners);
		Player.click("PlayBtn");
		Player.click("ClassicBtn");
		Player.frame();
		// Exactly one interstitial line is written, and the banner is hidden during play.
		Assert.Single(output.ToString().Split('\n'), l => l == "interstitial shown");
		Assert.True(AdMobAndroid.bannerHidden);
		Player.key(KeyCode.Escape);
		Player.click("SuddenDeathBtn");
		Player.frame();
		// Starting a second game shows no further interstitial and makes no new banners.
		Assert.Single(output.ToString().Split('\n'), l => l == "interstitial shown");
		Assert.Equal(2, AdMobAndroid.banners.Count);
	}

	[Fact]
	public void imgui_main_menu_loads_its_levels_and_mutes_the_listener()
	{
		load("Menu");
		// The sound toggle at (1720, 1000) flips the listener volume between 0 and 1.
		Player.click(1720, 1000);
		Assert.Equal(0, AudioListener.volume);
		Player.click(1720, 1000);
		Assert.Equal(1, AudioListener.volume);
		foreach (var button in new[] { (500f, 600f, 7), (900f, 900f, 8), (1500f, 600f, 9) })
		{
			// The menu is reloaded for every button, because each click loads another level.
			load("Menu");
			Player.click(button.Item1, button.Item2);
			Assert.Equal(button.Item3, Application.loadedLevel);
		}
	}

	[Fact]
	public void imgui_mode_buttons_load_their_games()
	{
		foreach (var button in new[] { (500f, 600f, 3), (700f, 800f, 4), (1050f, 600f, 5), (1400f, 800f, 6) })
		{
			// Same pattern: each mode button loads level 3, 4, 5 or 6.
			load("SubMenu");
			Player.click(button.Item1, button.Item2);
			Assert.Equal(button.Item3, Application.loadedLevel);
		}
	}
}
