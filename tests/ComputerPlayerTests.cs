/*
 * Calls the computer players' static functions directly, with boolean cell arrays and fixed
 * UnityEngine.Random seeds. The asserts fix the argument order: all taken cells first, then the
 * moving side's cells, then the opponent's. Twins passes board A's three arrays and then board
 * B's. Random levels are checked by reseeding, drawing the same numbers the function will draw,
 * and comparing the outcome.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Xunit;

/// <summary>
/// The computer players called as the controllers call them.
/// </summary>
public class ComputerPlayerTests : Play
{
	/// <summary>
	/// These are the eight lines in row, column, diagonal order, with cells numbered 0 to 8 row by
	/// row.
	/// </summary>
	static readonly int[][] lines = { new[] { 0, 1, 2 }, new[] { 3, 4, 5 }, new[] { 6, 7, 8 }, new[] { 0, 3, 6 }, new[] { 1, 4, 7 }, new[] { 2, 5, 8 }, new[] { 0, 4, 8 }, new[] { 2, 4, 6 } };

	[Fact]
	public void checkWin_finds_every_line_and_its_winners()
	{
		int[] winners;
		foreach (int[] line in lines)
		{
			Assert.True(AIScript.checkWin(cells(line), out winners));
			Assert.Equal(line, winners);
			Assert.True(AIScript_Twins.checkWin(cells(line), out winners));
			Assert.Equal(line, winners);
		}
		Assert.False(AIScript.checkWin(cells(0, 1, 5, 6), out winners));
		Assert.False(AIScript_Twins.checkWin(cells(0, 1, 5, 6), out winners));
		// Two lines at once: the earlier in row, column, diagonal order is reported.
		AIScript.checkWin(cells(0, 1, 2, 3, 6), out winners);
		Assert.Equal(new[] { 0, 1, 2 }, winners);
	}

	[Fact]
	public void hard_wins_then_blocks_then_extends_then_takes_the_centre_then_any_cell()
	{
		Random.seed = 3;
		// Both sides are one cell short, 2 for the mover and 5 for the opponent; winning with 2
		// comes before blocking at 5.
		Assert.Equal(2, AIScript.AIChoice_Hard(cells(0, 1, 3, 4), cells(0, 1), cells(3, 4)));
		Assert.Equal(5, AIScript.AIChoice_Hard(cells(0, 3, 4), cells(0), cells(3, 4)));
		int extend = AIScript.AIChoice_Hard(cells(0, 4), cells(0), cells(4));
		// The lines through 0 that 4 does not block are 0,1,2 and 0,3,6, so the extending cell is
		// 1, 2, 3 or 6.
		Assert.Contains(extend, new[] { 1, 2, 3, 6 });
		Assert.Equal(4, AIScript.AIChoice_Hard(new bool[9], new bool[9], new bool[9]));
		// No line to win, block or extend and the centre taken: any free cell.
		Assert.Contains(AIScript.AIChoice_Hard(cells(0, 1, 2, 3, 4, 5, 6), cells(2, 3, 4), cells(0, 1, 5, 6)), new[] { 7, 8 });
		// A full board gives 500, meaning no cell is free.
		Assert.Equal(500, AIScript.AIChoice_Hard(cells(0, 1, 2, 3, 4, 5, 6, 7, 8), cells(1, 2, 3, 7, 8), cells(0, 4, 5, 6)));
	}

	/// <summary>
	/// Medium forgets its win on a first draw over 84 and its block on a second; nothing else.
	/// </summary>
	[Fact]
	public void medium_forgets_a_win_or_a_block_only_by_its_draw()
	{
		int forgotWins = 0, forgotBlocks = 0;
		for (int seed = 0; seed < 60; seed++)
		{
			Random.seed = seed;
			// Range(0, 100) above 84 means 85 to 99, a 15 in 100 chance; reseeding makes the
			// function draw the same numbers.
			bool forgetWin = Random.Range(0, 100) > 84, forgetBlock = Random.Range(0, 100) > 84;
			Random.seed = seed;
			int win = AIScript.AIChoice_Medium(cells(0, 1, 3, 4), cells(0, 1), cells(3, 4));
			Assert.Equal(forgetWin, win != 2);
			Random.seed = seed;
			int block = AIScript.AIChoice_Medium(cells(0, 3, 4), cells(0), cells(3, 4));
			Assert.Equal(forgetBlock, block != 5);
			forgotWins += forgetWin ? 1 : 0;
			forgotBlocks += forgetBlock ? 1 : 0;
		}
		// At 15 in 100, sixty seeds average nine forgets; the range 1 to 30 rules out never and
		// always.
		Assert.InRange(forgotWins, 1, 30);
		Assert.InRange(forgotBlocks, 1, 30);
	}

	[Fact]
	public void mandatory_moves_are_a_line_of_two_with_the_third_cell_free()
	{
		// A computer holding 2 and 6 with 4 free must take 4. Two cells of 1,4,7 also count while
		// 4 is free, but not once 4 is taken, nor when the two cells share no line.
		Assert.True(AIScript.Check_Mandatory_Moves(cells(2, 6), cells(2, 6), new bool[9]));
		Assert.True(AIScript.Check_Mandatory_Moves(cells(1, 7, 0), cells(0), cells(1, 7)));
		Assert.False(AIScript.Check_Mandatory_Moves(cells(1, 7, 4), cells(4), cells(1, 7)));
		Assert.False(AIScript.Check_Mandatory_Moves(cells(0, 5), cells(0), cells(5)));
	}

	[Fact]
	public void twins_players_give_board_b_as_40_to_48_and_500_when_both_boards_are_full()
	{
		bool[] none = new bool[9], all = cells(0, 1, 2, 3, 4, 5, 6, 7, 8);
		Random.seed = 5;
		// Board B's cell i is returned as 40 + i: completing 0,1,2 gives 42 and blocking 2,4,6
		// gives 46.
		Assert.Equal(42, AIScript_Twins.AIChoice_Hard(none, none, none, cells(0, 1), cells(0, 1), none));
		Assert.Equal(46, AIScript_Twins.AIChoice_Hard(none, none, none, cells(2, 4), none, cells(2, 4)));
		// The lines through B's 8 are 2,5,8, 6,7,8 and 0,4,8, so extending picks 2, 5, 6, 7, 0 or
		// 4, returned as 42, 45, 46, 47, 40 or 44.
		Assert.Contains(AIScript_Twins.AIChoice_Hard(all, all, none, cells(8), cells(8), none), new[] { 40, 44, 42, 45, 46, 47 });
		// Board A's centre comes first, then board B's before any other cell of board A.
		Assert.Equal(4, AIScript_Twins.AIChoice_Hard(cells(0), none, cells(0), none, none, none));
		Assert.Equal(44, AIScript_Twins.AIChoice_Medium(cells(4), none, cells(4), none, none, none));
		Assert.Equal(44, AIScript_Twins.AIChoice_Easy(cells(4), none, cells(4), none, none, none));
		foreach (Func<int> choice in new Func<int>[] {
			() => AIScript_Twins.AIChoice_Easy(all, all, none, all, none, all),
			() => AIScript_Twins.AIChoice_Medium(all, all, none, all, none, all),
			() => AIScript_Twins.AIChoice_Hard(all, all, none, all, none, all) })
			Assert.Equal(500, choice());
	}

	[Fact]
	public void twins_easy_and_medium_skip_a_win_only_by_their_draws()
	{
		bool[] none = new bool[9];
		for (int seed = 0; seed < 40; seed++)
		{
			Random.seed = seed;
			// Easy skips the win on draws above 59, which is 40 in 100; medium skips on draws
			// above 84, which is 15 in 100.
			bool easySkips = Random.Range(0, 100) > 59;
			Random.seed = seed;
			Assert.Equal(easySkips, AIScript_Twins.AIChoice_Easy(none, none, none, cells(0, 1), cells(0, 1), none) != 42);
			Random.seed = seed;
			bool mediumSkips = Random.Range(0, 100) > 84;
			Random.seed = seed;
			Assert.Equal(mediumSkips, AIScript_Twins.AIChoice_Medium(none, none, none, cells(0, 1), cells(0, 1), none) != 42);
		}
	}
}
