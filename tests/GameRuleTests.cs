/*
 * Plays Classic, Sudden Death and Twins rounds through the loaded levels, clicking cells by name
 * and reading back textures, texts and controller fields. Scores show as strokes: "-" for none and
 * one "I" per win. When a match ends, GameOver turns to -180 with the won, lost or draw
 * background. Computer turns are arranged with the controller's flags and a delay two seconds in
 * the past, and random Twins outcomes are found by trying seeds up to a cap.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the Classic, Sudden Death and Twins matches rest on, and the match's end that
/// Tic Tac Boom shares with them.
/// </summary>
public class GameRuleTests : Play
{
	static string free()
	{
		// Returns the first empty cell in index order; First throws when the board has none.
		return Enumerable.Range(0, 9).Select(i => "Box " + i).First(n => texture(n) == "X k O/empty");
	}

	[Fact]
	public void classic_tallies_wins_and_three_end_on_the_won_or_lost_screen()
	{
		load("TicTacToe");
		ClassicController game = controller<ClassicController>();
		set(game, "player_won", true);
		call(game, "gameOver");
		Assert.Equal(new[] { "I", "I", "-" }, new[] { text("scorePlayer"), text("scorePlayer2"), text("scoreCPU") });
		Assert.Equal(0, angle("GameOver"));
		set(game, "score", new[] { 2, 1 });
		// With two wins already and player_won still set, this call makes the third win, which
		// ends the match and empties RoundTxt.
		call(game, "gameOver");
		Assert.Equal(-180, angle("GameOver"));
		Assert.Equal("You Won_bg", texture("GameOver"));
		Assert.Equal(new[] { "III", "I", "" }, new[] { text("playerScoreTxt"), text("aiScoreTxt"), text("RoundTxt") });

		load("TicTacToe");
		game = controller<ClassicController>();
		set(game, "score", new[] { 0, 2 });
		set(game, "ai_won", true);
		call(game, "gameOver");
		Assert.Equal("III", text("scoreCPU2"));
		Assert.Equal(-180, angle("GameOver"));
		Assert.Equal("You Lost_bg", texture("GameOver"));
	}

	[Fact]
	public void a_third_win_with_the_ninth_move_ends_the_match_once()
	{
		foreach (string level in new[] { "TicTacToe", "SuddenDeath", "TicTacBoom" })
		{
			load(level);
			MonoBehaviour game = level == "TicTacToe" ? controller<ClassicController>() : level == "SuddenDeath" ? controller<SuddenDeathController>() : controller<boomController>();
			// Eight marks are placed with 8 free, so the click completes 0,4,8 on the ninth move;
			// after the three-second wait the score must still be three strokes.
			mark(game, new[] { 0, 4, 5, 7 }, new[] { 1, 2, 3, 6 });
			set(game, "score", new[] { 2, 0 });
			set(game, "gameCounter", 3);
			Player.click("Box 8");
			Player.wait(3);
			Assert.Equal("III", text("scorePlayer"));
			Assert.Equal("", text("RoundTxt"));
			Assert.NotEqual(0, angle("GameOver"));
		}
	}

	[Fact]
	public void classic_round_five_ends_on_the_won_lost_or_draw_screen()
	{
		// Round five ends on the higher score, or on Draw_bg when the scores are equal.
		foreach (var end in new[] { (new[] { 2, 1 }, "You Won_bg"), (new[] { 1, 2 }, "You Lost_bg"), (new[] { 1, 1 }, "Draw_bg") })
		{
			load("TicTacToe");
			ClassicController game = controller<ClassicController>();
			set(game, "gameCounter", 5);
			set(game, "score", end.Item1);
			call(game, "gameOver");
			Assert.Equal(-180, angle("GameOver"));
			Assert.Equal(end.Item2, texture("GameOver"));
		}
	}

	[Fact]
	public void classic_draw_advances_the_round_and_the_starter_and_marks_alternate()
	{
		load("TicTacToe");
		ClassicController game = controller<ClassicController>();
		// Eight marks leave no line that 6 could complete, so the click fills the board for a
		// draw.
		mark(game, new[] { 4, 1, 5 }, new[] { 0, 2, 7, 3, 8 });
		Player.click("Box 6");
		Player.wait(2.5f);
		Assert.Equal("Round 2", text("RoundTxt"));
		Assert.Equal(new[] { "-", "-" }, new[] { text("scorePlayer"), text("scoreCPU") });
		Assert.Equal(9, count("X k O/empty"));
		Player.wait(3);
		// In round two the computer moves first with o, and the player's mark then shows as x.
		// After the computer wins round two, the player's first click in round three gives o
		// again.
		Assert.Equal(1, count("X k O/o"));
		string box = free();
		Player.click(box);
		Assert.Equal("X k O/x", texture(box));
		set(game, "ai_won", true);
		call(game, "gameOver");
		Player.wait(2.5f);
		Assert.Equal("Round 3", text("RoundTxt"));
		Assert.Equal("I", text("scoreCPU"));
		Player.click("Box 0");
		Assert.Equal("X k O/o", texture("Box 0"));
	}

	[Fact]
	public void sudden_death_keeps_the_five_newest_in_order_and_the_player_moves_after_the_computer_filled_the_board()
	{
		load("SuddenDeath");
		SuddenDeathController game = controller<SuddenDeathController>();
		mark(game, new[] { 1, 4, 5, 6 }, new[] { 0, 2, 3, 7 });
		set(game, "firstChoices", new List<int> { 1, 0, 4, 2, 5, 3, 6, 7 });
		set(game, "is_player_turn", false);
		set(game, "is_AI_turn", true);
		set(game, "time_delay", Time.time - 2);
		Player.frame();
		Player.frame();
		// The computer fills 8, and only the five newest entries of the list stay, so pieces 1, 0,
		// 4 and 2 are gone and four cells are empty.
		Assert.Equal(new List<int> { 5, 3, 6, 7, 8 }, get<List<int>>(game, "firstChoices"));
		Assert.Equal(4, count("X k O/empty"));
		Player.wait(3);
		Assert.Equal(4, count("X k O/empty"));
		Player.click("Box 0");
		Assert.Equal("X k O/o", texture("Box 0"));
		// The player's move is appended without trimming, which gives six entries.
		Assert.Equal(new List<int> { 5, 3, 6, 7, 8, 0 }, get<List<int>>(game, "firstChoices"));
	}

	[Fact]
	public void twins_move_is_placed_teleported_swapped_or_moved_at_random_as_told()
	{
		HashSet<string> told = new HashSet<string>();
		// Up to 300 seeds are tried until all five outcomes of the centre click have appeared.
		for (int seed = 0; told.Count < 5 && seed < 300; seed++)
		{
			load("TheTwin", seed);
			Player.click("Box 4");
			string description = text("DescriptionTxt");
			told.Add(description);
			string[] cells = { texture("Box 4"), texture("BoxB 4") };
			// An empty description means a plain move: o on board A only.
			if (description == "")
				Assert.Equal(new[] { "X k O/o", "X k O/empty" }, cells);
			else if (description == "Your piece was teleported to the other board!")
				Assert.Equal(new[] { "X k O/empty", "X k O/o" }, cells);
			else if (description == "Your piece was teleported and swapped!")
				Assert.Equal(new[] { "X k O/empty", "X k O/x" }, cells);
			else if (description == "Your piece was swapped to the CPU's!")
				Assert.Equal(new[] { "X k O/x", "X k O/empty" }, cells);
			else
			{
				Assert.Equal("Your piece was teleported randomly!", description);
				Assert.Equal("X k O/empty", cells[0]);
				Assert.Equal(1, count("X k O/o"));
			}
		}
		Assert.Equal(5, told.Count);
	}

	/// <summary>
	/// A teleport onto a full board and a random move on a board with one free cell both take an
	/// opponent's cell, so the boards' counts stay as they were.
	/// </summary>
	[Fact]
	public void twins_moves_onto_a_full_board_take_an_opponent_cell_and_keep_the_counts()
	{
		HashSet<string> told = new HashSet<string>();
		for (int seed = 0; told.Count < 2 && seed < 300; seed++)
		{
			load("TheTwin", seed);
			TwinsController game = controller<TwinsController>();
			mark(game, new[] { 1, 4, 5, 6 }, new[] { 0, 2, 3, 7 });
			bool[] fullB = get<bool[]>(game, "is_box_full_B"), playerB = get<bool[]>(game, "player_box_B"), aiB = get<bool[]>(game, "ai_box_B");
			// Board B is full, with 4 player and 5 computer cells, while board A has only Box 8
			// free.
			foreach (int i in new[] { 1, 4, 5, 6 }) fullB[i] = playerB[i] = true;
			foreach (int i in new[] { 0, 2, 3, 7, 8 }) fullB[i] = aiB[i] = true;
			set(game, "fullBoxNo_B", 9);
			Player.click("Box 8");
			string description = text("DescriptionTxt");
			if (description == "Your piece was teleported to the other board!")
			{
				// Teleporting onto the full board B takes a computer cell, so B stays at 9 and the
				// player holds 5 cells there.
				Assert.Equal(9, get<int>(game, "fullBoxNo_B"));
				Assert.Equal(5, playerB.Count(c => c));
			}
			else if (description == "Your piece was teleported randomly!")
			{
				// The random move leaves 8 empty and takes a computer cell on A, so A still counts
				// 8, with 5 player cells.
				Assert.Equal(8, get<int>(game, "fullBoxNo"));
				Assert.Equal(5, get<bool[]>(game, "player_box").Count(c => c));
				Assert.False(get<bool[]>(game, "is_box_full")[8]);
			}
			else continue;
			told.Add(description);
		}
		Assert.Equal(2, told.Count);
	}

	/// <summary>
	/// Board A full with no line, and board B with the given marks.
	/// </summary>
	static TwinsController twins(int seed, int[] player, int[] ai)
	{
		load("TheTwin", seed);
		TwinsController game = controller<TwinsController>();
		// Board A is the full, line-free board used elsewhere: player on 1, 4, 5, 6 and computer
		// on 0, 2, 3, 7, 8.
		mark(game, new[] { 1, 4, 5, 6 }, new[] { 0, 2, 3, 7, 8 });
		foreach (int i in player) get<bool[]>(game, "is_box_full_B")[i] = get<bool[]>(game, "player_box_B")[i] = true;
		foreach (int i in ai) get<bool[]>(game, "is_box_full_B")[i] = get<bool[]>(game, "ai_box_B")[i] = true;
		set(game, "fullBoxNo_B", player.Length + ai.Length);
		return game;
	}

	[Fact]
	public void twins_play_goes_on_on_board_b_once_board_a_is_full()
	{
		TwinsController game = twins(1, new int[0], new[] { 4 });
		// With A full, only B is playable; the click hands the turn to the computer, which moves
		// within three seconds without ending the round.
		Player.click("BoxB 0");
		Assert.False(get<bool>(game, "is_player_turn"));
		Assert.True(get<bool>(game, "is_AI_turn"));
		Player.wait(3);
		Assert.False(get<bool>(game, "is_AI_turn"));
		Assert.Equal("Round 1", text("RoundTxt"));
	}

	[Fact]
	public void twins_boards_filled_by_the_computer_end_the_round_and_in_round_five_the_match()
	{
		foreach (int round in new[] { 1, 5 })
		{
			int seed = 0;
			// Seeds are tried until the computer's move carries no description, a plain placement
			// that fills B.
			do
			{
				TwinsController game = twins(seed++, new[] { 1, 4, 5, 6 }, new[] { 0, 2, 3, 7 });
				set(game, "gameCounter", round);
				set(game, "is_player_turn", false);
				set(game, "is_AI_turn", true);
				set(game, "time_delay", Time.time - 2);
				Player.frame();
			} while (text("DescriptionTxt") != "");
			if (round == 5)
			{
				Assert.Equal(-180, angle("GameOver"));
				Assert.Equal("Draw_bg", texture("GameOver"));
				continue;
			}
			// Before round five, the filled boards start round two, and an immediate click on Box
			// 0 leaves it empty.
			Player.wait(2.5f);
			Assert.Equal("Round 2", text("RoundTxt"));
			Player.click("Box 0");
			Assert.Equal("X k O/empty", texture("Box 0"));
		}
	}

	[Fact]
	public void sound_button_mutes_from_no_key_and_toggles_between_zero_and_one()
	{
		load("TicTacToe");
		foreach (var step in new[] { (0, "mute on", "music stopped: music"), (1, "mute off", "music played: music"), (0, "mute on", "music stopped: music") })
		{
			Player.click("SoundBtn");
			// The sound key is unset at first; the first click stores 0 and stops the music, and
			// later clicks alternate between 1 and 0.
			Assert.Equal(step.Item1, PlayerPrefs.GetInt("sound"));
			Assert.Equal(step.Item2, texture("SoundBtn"));
			Assert.EndsWith(step.Item3, output.ToString().TrimEnd());
		}
	}

	[Fact]
	public void help_screens_cycle_in_twins_and_boom()
	{
		load("TheTwin");
		// Twins has two help screens and wraps back to the first.
		foreach (string screen in new[] { "the twin mode2", "the twin mode1", "the twin mode2" })
		{
			Player.click("info");
			Assert.Equal("Help screens/Help_screens_" + screen, texture("info"));
		}
		load("TicTacBoom");
		// Boom cycles through six screens: its two help screens, then four ability screens, then
		// the first again.
		foreach (string screen in new[] { "TicTacBoom2", "TicTacBoom_abilities1", "TicTacBoom_abilities2", "TicTacBoom_abilities3", "TicTacBoom_abilities4", "TicTacBoom1", "TicTacBoom2" })
		{
			Player.click("info");
			Assert.Equal("Help screens/Help_screens_" + screen, texture("info"));
		}
	}
}
