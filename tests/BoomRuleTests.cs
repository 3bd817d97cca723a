/*
 * Plays each Tic Tac Boom ability through the loaded level. A helper places marks, puts the chosen
 * ability in switch one, clicks the switch and then the target cell, and the test reads textures,
 * texts and controller fields back. In round one the player's marks show as "o" and the computer's
 * as "x", as the defect and mutiny checks show. Computer turns are set up through the controller's
 * flags and a delay two seconds in the past, and up to twenty seeds are tried until the random
 * draw goes where the test needs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each Tic Tac Boom ability used by the player from the first switch, on a board set up as if
/// played: its effect on the board and who moves next.
/// </summary>
public class BoomRuleTests : Play
{
	/// <summary>
	/// The list is ordered by ability number, since an ability field holds the index, so recall is
	/// 10 and corners is 6 in the tests below.
	/// </summary>
	static readonly string[] abilities = { "boomedToDeath", "defect", "cement", "TTB", "dismiss", "bigBoom", "corners", "mutiny", "limbo", "chaos", "recall" };

	static boomController use(string ability, int[] player, int[] ai, int box = -1)
	{
		load("TicTacBoom");
		boomController game = controller<boomController>();
		mark(game, player, ai);
		set(game, "ability1", System.Array.IndexOf(abilities, ability));
		Player.click("switch1_off");
		// Abilities that act on the whole board keep the default -1 and get no cell click.
		if (box >= 0) Player.click("Box " + box);
		return game;
	}

	static int full(boomController game)
	{
		return get<bool[]>(game, "is_box_full").Count(c => c);
	}

	[Fact]
	public void targeted_abilities_change_the_clicked_boxes_and_hand_the_turn_over()
	{
		// Destroying the computer's piece at 0 drops fullBoxNo from 2 to 1 and passes the turn;
		// the same ability on the empty Box 8 leaves the count at 2.
		boomController game = use("boomedToDeath", new[] { 4 }, new[] { 0 }, 0);
		Assert.Equal("X k O/empty", texture("Box 0"));
		Assert.Equal(1, get<int>(game, "fullBoxNo"));
		Assert.True(get<bool>(game, "is_AI_turn"));
		Assert.Equal("You destroyed a box!", text("AbilityDescription_txt"));
		game = use("boomedToDeath", new[] { 4 }, new[] { 0 }, 8);
		Assert.Equal(2, get<int>(game, "fullBoxNo"));

		game = use("defect", new[] { 4 }, new[] { 0 }, 0);
		Assert.Equal("X k O/o", texture("Box 0"));
		Assert.True(get<bool[]>(game, "player_box")[0]);
		Assert.Contains("sound played: transform", output.ToString());

		// Dismiss on 7 blocks cells 7 and 8 and leaves the player's 6 alone; the two blocked cells
		// count as full, so 2 + 2 = 4.
		game = use("dismiss", new[] { 6 }, new[] { 4 }, 7);
		Assert.Equal(new[] { "X k O/o", "X k O/blocked", "X k O/blocked" }, new[] { texture("Box 6"), texture("Box 7"), texture("Box 8") });
		Assert.Equal(4, get<int>(game, "fullBoxNo"));

		// Six pieces are on the board before; afterwards only Box 0 remains, so eight cells are
		// empty and fullBoxNo is 1.
		game = use("bigBoom", new[] { 0, 1, 5 }, new[] { 3, 4, 7 }, 4);
		Assert.Equal(8, count("X k O/empty"));
		Assert.Equal("X k O/o", texture("Box 0"));
		Assert.Equal(1, get<int>(game, "fullBoxNo"));
		Assert.True(get<bool>(game, "is_AI_turn"));
	}

	[Fact]
	public void defect_on_an_empty_box_and_cement_or_dismiss_on_a_full_one_play_wrong()
	{
		foreach (var misuse in new[] { ("defect", 8), ("cement", 4), ("dismiss", 0) })
		{
			output.GetStringBuilder().Clear();
			boomController game = use(misuse.Item1, new[] { 4 }, new[] { 0 }, misuse.Item2);
			Assert.Contains("sound played: wrong", output.ToString());
			// Misuse leaves the board as placed, with 7 empty and 2 full, yet still costs the turn
			// and ends the ability.
			Assert.Equal(7, count("X k O/empty"));
			Assert.Equal(2, get<int>(game, "fullBoxNo"));
			Assert.True(get<bool>(game, "is_AI_turn"));
			Assert.False(get<bool>(game, "is_using_ability"));
		}
	}

	[Fact]
	public void board_wide_abilities_clear_block_swap_or_deal_the_pieces_again()
	{
		boomController game = use("TTB", new[] { 0, 4 }, new[] { 1, 8 });
		Assert.Equal(9, count("X k O/empty"));
		Assert.Equal(0, get<int>(game, "fullBoxNo"));
		Assert.True(get<bool>(game, "is_AI_turn"));

		// With pieces at 0 and 4, the three free corners 2, 6 and 8 are blocked, which gives 2 + 3
		// = 5 full.
		game = use("corners", new[] { 0 }, new[] { 4 });
		Assert.Equal(new[] { "X k O/o", "X k O/blocked", "X k O/blocked", "X k O/blocked" }, new[] { 0, 2, 6, 8 }.Select(i => texture("Box " + i)));
		Assert.Equal(5, get<int>(game, "fullBoxNo"));

		game = use("mutiny", new[] { 0, 5 }, new[] { 4 });
		// Mutiny swaps owners: the player's 0 and 5 become x and the computer's 4 becomes o.
		Assert.Equal(new[] { "X k O/x", "X k O/o", "X k O/x" }, new[] { texture("Box 0"), texture("Box 4"), texture("Box 5") });

		game = use("limbo", new[] { 0, 5 }, new[] { 4, 7 });
		Assert.Equal(2, get<bool[]>(game, "player_box").Count(c => c));
		Assert.Equal(2, get<bool[]>(game, "ai_box").Count(c => c));
		Assert.Equal(4, get<int>(game, "fullBoxNo"));
		Assert.Equal(4, full(game));

		game = use("chaos", new[] { 0, 5 }, new[] { 4 });
		Assert.Equal("X k O/empty", texture("Box 4"));
		Assert.Equal(2, get<int>(game, "fullBoxNo"));
		Assert.Equal("Randomly removed a CPU piece!", text("AbilityDescription_txt"));

		// With no computer piece to remove, chaos leaves the board alone and still hands over the
		// turn.
		game = use("chaos", new[] { 0 }, new int[0]);
		Assert.Equal("X k O/o", texture("Box 0"));
		Assert.True(get<bool>(game, "is_AI_turn"));
		Assert.False(get<bool>(game, "is_using_ability"));
	}

	[Fact]
	public void recall_restores_the_board_four_snapshots_back()
	{
		load("TicTacBoom");
		boomController game = controller<boomController>();
		int[][] moves = { new[] { 0 }, new[] { 0, 4 }, new[] { 0, 4, 8 }, new[] { 0, 4, 8, 2 } };
		foreach (int[] marked in moves)
		{
			// Even positions of each move list are the player's cells and odd positions the
			// computer's, so the four snapshots hold one to four pieces.
			mark(game, marked.Where((_, i) => i % 2 == 0).ToArray(), marked.Where((_, i) => i % 2 == 1).ToArray());
			call(game, "addRecaller");
		}
		// Five pieces are placed; recall then restores the first snapshot, the one with only the
		// player's 0.
		mark(game, new[] { 0, 8, 6 }, new[] { 4, 2 });
		set(game, "ability1", 10);
		Player.click("switch1_off");
		Assert.Equal("X k O/o", texture("Box 0"));
		Assert.Equal(8, count("X k O/empty"));
		Assert.Equal(1, get<int>(game, "fullBoxNo"));
		Assert.Equal("You rewound the game 2 rounds!", text("AbilityDescription_txt"));
	}

	[Fact]
	public void three_used_abilities_are_rolled_again_with_the_switches_off()
	{
		load("TicTacBoom");
		boomController game = controller<boomController>();
		foreach (int i in new[] { 1, 2, 3 })
			set(game, "ability" + i + "_used", true);
		// The switch is turned here so the reroll has something to turn back: afterwards the on
		// switch is at 0 and the off switch at 180.
		find("switch2_on").transform.eulerAngles = new Vector3(0, 180, 0);
		output.GetStringBuilder().Clear();
		Player.frame();
		Assert.StartsWith("AB1: ", output.ToString());
		Assert.Equal(new[] { 180f, 0f }, new[] { angle("switch2_off"), angle("switch2_on") });
		Assert.False(get<bool>(game, "ability2_used"));
	}

	[Fact]
	public void computer_uses_an_ability_about_half_its_turns_and_hands_the_turn_back()
	{
		for (int seed = 0; seed < 20; seed++)
		{
			load("TicTacBoom", seed);
			boomController game = controller<boomController>();
			mark(game, new[] { 0, 8 }, new[] { 4 });
			foreach (int i in new[] { 1, 2, 3 })
				set(game, "ability" + i, 6);
			set(game, "is_player_turn", false);
			set(game, "is_AI_turn", true);
			set(game, "time_delay", Time.time - 2);
			Player.frame();
			// Two x marks mean the computer made a plain move instead of using an ability, so the
			// next seed is tried.
			if (count("X k O/x") == 2) continue;
			Assert.Equal("All corners are blocked!", text("AbilityDescription_txt"));
			// With the player on 0 and 8, corners leaves 2 and 6 to block, and exactly one on
			// switch is turned to 180.
			Assert.Equal(new[] { "X k O/blocked", "X k O/blocked" }, new[] { texture("Box 2"), texture("Box 6") });
			Assert.Equal(1, new[] { 1, 2, 3 }.Count(i => angle("switch" + i + "_on") == 180));
			Assert.True(get<bool>(game, "is_player_turn"));
			return;
		}
		Assert.Fail("the computer never used an ability");
	}

	/// <summary>
	/// The computer's turn set up as if its two seconds had passed, played until it uses an ability
	/// of the given number from all three switches; null when no seed leads it to one.
	/// </summary>
	static boomController computer_ability(int ability, int[] player, int[] ai)
	{
		for (int seed = 0; seed < 20; seed++)
		{
			load("TicTacBoom", seed);
			boomController game = controller<boomController>();
			mark(game, player, ai);
			// Box 8 is marked full with no owner and the counter includes it, so only the listed
			// cells and 8 are taken.
			get<bool[]>(game, "is_box_full")[8] = true;
			set(game, "fullBoxNo", player.Length + ai.Length + 1);
			foreach (int i in new[] { 1, 2, 3 })
				set(game, "ability" + i, ability);
			set(game, "is_player_turn", false);
			set(game, "is_AI_turn", true);
			set(game, "time_delay", Time.time - 2);
			Player.frame();
			if (new[] { 1, 2, 3 }.Any(i => angle("switch" + i + "_on") == 180)) return game;
		}
		return null;
	}

	[Fact]
	public void ability_with_no_piece_to_take_hands_over_and_a_won_computer_line_scores_once()
	{
		// Numbers 0, 1, 4 and 5 are boomedToDeath, defect, dismiss and bigBoom; with no player
		// piece to act on, each still returns the turn.
		foreach (int ability in new[] { 0, 1, 4, 5 })
		{
			boomController game = computer_ability(ability, new int[0], new[] { 0, 4 });
			Assert.True(get<bool>(game, "is_player_turn"));
			Assert.False(get<bool>(game, "is_AI_turn"));
		}

		computer_ability(1, new[] { 2 }, new[] { 0, 1 });
		Assert.Equal("X k O/blue x", texture("Box 2"));
		Player.wait(1);
		Assert.Equal("I", text("scoreCPU"));

		load("TicTacBoom");
		boomController swapped = controller<boomController>();
		mark(swapped, new[] { 2 }, new[] { 0, 1 });
		set(swapped, "ability1", 1);
		set(swapped, "time_delay", Time.time - 2);
		// Here the player defects its own Box 2, which completes the computer's line; that line
		// must also score only once.
		Player.click("switch1_off");
		Player.click("Box 2");
		Player.wait(1);
		Assert.Equal("I", text("scoreCPU"));
	}

	[Fact]
	public void full_board_with_no_line_ends_the_round_and_in_round_five_the_match()
	{
		load("TicTacBoom");
		boomController game = controller<boomController>();
		mark(game, new[] { 1, 4, 5, 6 }, new[] { 0, 2, 3, 7, 8 });
		// Nine pieces and no line: after 2.5 seconds round two begins, and a click on Box 0 right
		// away leaves it empty.
		Player.wait(2.5f);
		Assert.Equal("Round 2", text("RoundTxt"));
		Player.click("Box 0");
		Assert.Equal("X k O/empty", texture("Box 0"));

		load("TicTacBoom");
		game = controller<boomController>();
		mark(game, new[] { 1, 4, 5, 6 }, new[] { 0, 2, 3, 7, 8 });
		set(game, "gameCounter", 5);
		// In round five the same board ends the match on the draw screen, turned 180, and the
		// player's turn is switched off.
		Player.frame();
		Assert.Equal(180, angle("GameOver"));
		Assert.Equal("Draw_bg", texture("GameOver"));
		Assert.False(get<bool>(game, "is_player_turn"));
	}
}
