/*
 * Chooses and checks moves for a computer opponent in tic-tac-toe, with the nine cells numbered 0
 * to 8 row by row, so rows are 0-1-2, 3-4-5 and 6-7-8, columns are 0-3-6, 1-4-7 and 2-5-8, and the
 * diagonals are 0-4-8 and 2-4-6. Every method is static and works only on the boolean arrays the
 * caller passes in, so the class keeps no board state of its own. Each array must have at least
 * nine entries. In is_box_full, false marks a free cell, and ai_box and player_box mark each
 * side's cells. AIChoice_Medium and AIChoice_Hard run the same staged search: complete an AI line,
 * then block a player line, then extend an AI line, then take the centre, then take any free cell.
 * Check_Mandatory_Moves reports whether either of the first two stages would fire.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIScript : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	/// <summary>
	/// Tests one side's marks against all eight lines and returns true on the first complete one,
	/// filling winners with that line's three cell indices in ascending order. It reads only the
	/// array it is given, so the caller checks each side separately.
	/// </summary>
	public static bool checkWin(bool[] table, out int[] winners)
	{
		// Rows are tested first, then columns, then the two diagonals. If a board somehow held two
		// complete lines, only the first one in this order would be reported.
		if (table[0] && table[1] && table[2])
		{
			winners = new int[3];
			winners[0] = 0;
			winners[1] = 1;
			winners[2] = 2;
			return true;
		}
		if (table[3] && table[4] && table[5])
		{
			winners = new int[3];
			winners[0] = 3;
			winners[1] = 4;
			winners[2] = 5;
			return true;
		}
		if (table[6] && table[7] && table[8])
		{
			winners = new int[3];
			winners[0] = 6;
			winners[1] = 7;
			winners[2] = 8;
			return true;
		}
		if (table[0] && table[3] && table[6])
		{
			winners = new int[3];
			winners[0] = 0;
			winners[1] = 3;
			winners[2] = 6;
			return true;
		}
		if (table[1] && table[4] && table[7])
		{
			winners = new int[3];
			winners[0] = 1;
			winners[1] = 4;
			winners[2] = 7;
			return true;
		}
		if (table[2] && table[5] && table[8])
		{
			winners = new int[3];
			winners[0] = 2;
			winners[1] = 5;
			winners[2] = 8;
			return true;
		}
		if (table[0] && table[4] && table[8])
		{
			winners = new int[3];
			winners[0] = 0;
			winners[1] = 4;
			winners[2] = 8;
			return true;
		}
		if (table[2] && table[4] && table[6])
		{
			winners = new int[3];
			winners[0] = 2;
			winners[1] = 4;
			winners[2] = 6;
			return true;
		}
		// With no winning line, winners is still a new three-element array, but it holds zeros.
		// Zero is also a real cell index, so the return value must be checked before winners is
		// read.
		winners = new int[3];
		return false;
	}

	/// <summary>
	/// Returns true when either side has two marks on a line and the third cell of that line is
	/// free. It tests the same conditions, in the same order, as the win and block stages of
	/// AIChoice_Hard, so true here means AIChoice_Hard would return from one of those two stages.
	/// </summary>
	public static bool Check_Mandatory_Moves(bool[] is_box_full, bool[] ai_box, bool[] player_box)
	{
		// Each line is tested three times, once for each position the free cell can take. For
		// example, ai_box[0] and ai_box[1] with cell 2 free fires here, and the next test covers 0
		// and 2 with 1 free.
		if (ai_box[0] && ai_box[1] && !is_box_full[2])
		{
			return true;
		}
		if (ai_box[0] && !is_box_full[1] && ai_box[2])
		{
			return true;
		}
		if (!is_box_full[0] && ai_box[1] && ai_box[2])
		{
			return true;
		}
		if (
			ai_box[3] && ai_box[4] && !is_box_full[5]
			)
		{
			return true;
		}
		if (ai_box[3] && !is_box_full[4] && ai_box[5])
		{
			return true;
		}
		if (!is_box_full[3] && ai_box[4] && ai_box[5])
		{
			return true;
		}
		if (
			ai_box[6] && ai_box[7] && !is_box_full[8]
			)
		{
			return true;
		}
		if (ai_box[6] && !is_box_full[7] && ai_box[8])
		{
			return true;
		}
		if (!is_box_full[6] && ai_box[7] && ai_box[8])
		{
			return true;
		}

		if (
			ai_box[0] && ai_box[3] && !is_box_full[6]
			)
		{
			return true;
		}
		if (
			ai_box[0] && !is_box_full[3] && ai_box[6]
			)
		{
			return true;
		}
		if (
			!is_box_full[0] && ai_box[3] && ai_box[6]
			)
		{
			return true;
		}

		if (
			ai_box[1] && ai_box[4] && !is_box_full[7]
			)
		{
			return true;
		}
		if (
			ai_box[1] && !is_box_full[4] && ai_box[7]
			)
		{
			return true;
		}
		if (
			!is_box_full[1] && ai_box[4] && ai_box[7]
			)
		{
			return true;
		}

		if (
			ai_box[2] && ai_box[5] && !is_box_full[8]
			)
		{
			return true;
		}
		if (
			ai_box[2] && !is_box_full[5] && ai_box[8]
			)
		{
			return true;
		}
		if (
			!is_box_full[2] && ai_box[5] && ai_box[8]
			)
		{
			return true;
		}

		if (
			ai_box[0] && ai_box[4] && !is_box_full[8]
			)
		{
			return true;
		}
		if (
			ai_box[0] && !is_box_full[4] && ai_box[8]
			)
		{
			return true;
		}
		if (
			!is_box_full[0] && ai_box[4] && ai_box[8]
			)
		{
			return true;
		}

		if (
			ai_box[2] && ai_box[4] && !is_box_full[6]
			)
		{
			return true;
		}
		if (
			ai_box[2] && !is_box_full[4] && ai_box[6]
			)
		{
			return true;
		}
		if (
			!is_box_full[2] && ai_box[4] && ai_box[6]
			)
		{
			return true;
		}

		// The player's lines are tested after the AI's. Because any match returns true, the order
		// does not change the result, only how soon it is found.
		if (player_box[0] && player_box[1] && !is_box_full[2])
		{
			return true;
		}
		if (player_box[0] && !is_box_full[1] && player_box[2])
		{
			return true;
		}
		if (!is_box_full[0] && player_box[1] && player_box[2])
		{
			return true;
		}
		if (
			player_box[3] && player_box[4] && !is_box_full[5]
			)
		{
			return true;
		}
		if (player_box[3] && !is_box_full[4] && player_box[5])
		{
			return true;
		}
		if (!is_box_full[3] && player_box[4] && player_box[5])
		{
			return true;
		}
		if (
			player_box[6] && player_box[7] && !is_box_full[8]
			)
		{
			return true;
		}
		if (player_box[6] && !is_box_full[7] && player_box[8])
		{
			return true;
		}
		if (!is_box_full[6] && player_box[7] && player_box[8])
		{
			return true;
		}


		if (
			player_box[0] && player_box[3] && !is_box_full[6]
			)
		{
			return true;
		}
		if (
			player_box[0] && !is_box_full[3] && player_box[6]
			)
		{
			return true;
		}
		if (
			!is_box_full[0] && player_box[3] && player_box[6]
			)
		{
			return true;
		}

		if (
			player_box[1] && player_box[4] && !is_box_full[7]
			)
		{
			return true;
		}
		if (
			player_box[1] && !is_box_full[4] && player_box[7]
			)
		{
			return true;
		}
		if (
			!is_box_full[1] && player_box[4] && player_box[7]
			)
		{
			return true;
		}

		if (
			player_box[2] && player_box[5] && !is_box_full[8]
			)
		{
			return true;
		}
		if (
			player_box[2] && !is_box_full[5] && player_box[8]
			)
		{
			return true;
		}
		if (
			!is_box_full[2] && player_box[5] && player_box[8]
			)
		{
			return true;
		}

		if (
			player_box[0] && player_box[4] && !is_box_full[8]
			)
		{
			return true;
		}
		if (
			player_box[0] && !is_box_full[4] && player_box[8]
			)
		{
			return true;
		}
		if (
			!is_box_full[0] && player_box[4] && player_box[8]
			)
		{
			return true;
		}

		if (
			player_box[2] && player_box[4] && !is_box_full[6]
			)
		{
			return true;
		}
		if (
			player_box[2] && !is_box_full[4] && player_box[6]
			)
		{
			return true;
		}
		if (
			!is_box_full[2] && player_box[4] && player_box[6]
			)
		{
			return true;
		}
		// Reached when no line on the board has two same-side marks with a free third cell, which
		// includes an empty board.
		return false;
	}

	/// <summary>
	/// Picks a cell index like AIChoice_Hard, but it may skip the win stage, the block stage or
	/// both. This lets a completable line or a player threat be missed now and then.
	/// </summary>
	public static int AIChoice_Medium(bool[] is_box_full, bool[] ai_box, bool[] player_box)
	{
		bool forget_win = false;
		bool forget_block = false;

		// The integer overload of Random.Range excludes its upper bound, so it yields 0 to 99.
		// Values 85 to 99 pass, which is 15 of the 100, a 15% chance. The two rolls are
		// independent, so both stages are skipped about 2.25% of the time.
		if (Random.Range(0, 100) > 84)
		{
			forget_win = true;
		}
		if (Random.Range(0, 100) > 84)
		{
			forget_block = true;
		}

		// final collects candidate cells for the line-extending stage, and final1 collects every
		// free cell for the last fallback. Both start empty on each call.
		List<int> final = new List<int>();
		List<int> final1 = new List<int>();

		//ai===========================
		if (!forget_win && ai_box[0] && ai_box[1] && !is_box_full[2])
		{
			// Example: the AI holds 0 and 1 and cell 2 is free, so returning 2 completes the top
			// row. The first matching test wins, so rows take priority over columns and diagonals
			// when several lines could be completed.
			return 2;
		}
		if (!forget_win && ai_box[0] && !is_box_full[1] && ai_box[2])
		{
			return 1;
		}
		if (!forget_win && !is_box_full[0] && ai_box[1] && ai_box[2])
		{
			return 0;
		}
		if (
			!forget_win && ai_box[3] && ai_box[4] && !is_box_full[5]
			)
		{
			return 5;
		}
		if (!forget_win && ai_box[3] && !is_box_full[4] && ai_box[5])
		{
			return 4;
		}
		if (!forget_win && !is_box_full[3] && ai_box[4] && ai_box[5])
		{
			return 3;
		}
		if (
			!forget_win && ai_box[6] && ai_box[7] && !is_box_full[8]
			)
		{
			return 8;
		}
		if (!forget_win && ai_box[6] && !is_box_full[7] && ai_box[8])
		{
			return 7;
		}
		if (!forget_win && !is_box_full[6] && ai_box[7] && ai_box[8])
		{
			return 6;
		}

		if (
			!forget_win && ai_box[0] && ai_box[3] && !is_box_full[6]
			)
		{
			return 6;
		}
		if (
			!forget_win && ai_box[0] && !is_box_full[3] && ai_box[6]
			)
		{
			return 3;
		}
		if (
			!forget_win && !is_box_full[0] && ai_box[3] && ai_box[6]
			)
		{
			return 0;
		}

		if (
			!forget_win && ai_box[1] && ai_box[4] && !is_box_full[7]
			)
		{
			return 7;
		}
		if (
			!forget_win && ai_box[1] && !is_box_full[4] && ai_box[7]
			)
		{
			return 4;
		}
		if (
			!forget_win && !is_box_full[1] && ai_box[4] && ai_box[7]
			)
		{
			return 1;
		}

		if (
			!forget_win && ai_box[2] && ai_box[5] && !is_box_full[8]
			)
		{
			return 8;
		}
		if (
			!forget_win && ai_box[2] && !is_box_full[5] && ai_box[8]
			)
		{
			return 5;
		}
		if (
			!forget_win && !is_box_full[2] && ai_box[5] && ai_box[8]
			)
		{
			return 2;
		}

		if (
			!forget_win && ai_box[0] && ai_box[4] && !is_box_full[8]
			)
		{
			return 8;
		}
		if (
			!forget_win && ai_box[0] && !is_box_full[4] && ai_box[8]
			)
		{
			return 4;
		}
		if (
			!forget_win && !is_box_full[0] && ai_box[4] && ai_box[8]
			)
		{
			return 0;
		}

		if (
			!forget_win && ai_box[2] && ai_box[4] && !is_box_full[6]
			)
		{
			return 6;
		}
		if (
			!forget_win && ai_box[2] && !is_box_full[4] && ai_box[6]
			)
		{
			return 4;
		}
		if (
			!forget_win && !is_box_full[2] && ai_box[4] && ai_box[6]
			)
		{
			return 2;
		}

		//player===================
		if (!forget_block && player_box[0] && player_box[1] && !is_box_full[2])
		{
			// Reached only when no AI line can be completed or forget_win skipped that stage.
			// Example: the player holds 0 and 2 with 1 free, so 1 is returned to block the top
			// row, unless forget_block is set.
			return 2;
		}
		if (!forget_block && player_box[0] && !is_box_full[1] && player_box[2])
		{
			return 1;
		}
		if (!forget_block && !is_box_full[0] && player_box[1] && player_box[2])
		{
			return 0;
		}
		if (
			!forget_block && player_box[3] && player_box[4] && !is_box_full[5]
			)
		{
			return 5;
		}
		if (!forget_block && player_box[3] && !is_box_full[4] && player_box[5])
		{
			return 4;
		}
		if (!forget_block && !is_box_full[3] && player_box[4] && player_box[5])
		{
			return 3;
		}
		if (
			!forget_block && player_box[6] && player_box[7] && !is_box_full[8]
			)
		{
			return 8;
		}
		if (!forget_block && player_box[6] && !is_box_full[7] && player_box[8])
		{
			return 7;
		}
		if (!forget_block && !is_box_full[6] && player_box[7] && player_box[8])
		{
			return 6;
		}

		if (
			!forget_block && player_box[0] && player_box[3] && !is_box_full[6]
			)
		{
			return 6;
		}
		if (
			!forget_block && player_box[0] && !is_box_full[3] && player_box[6]
			)
		{
			return 3;
		}
		if (
			!forget_block && !is_box_full[0] && player_box[3] && player_box[6]
			)
		{
			return 0;
		}

		if (
			!forget_block && player_box[1] && player_box[4] && !is_box_full[7]
			)
		{
			return 7;
		}
		if (
			!forget_block && player_box[1] && !is_box_full[4] && player_box[7]
			)
		{
			return 4;
		}
		if (
			!forget_block && !is_box_full[1] && player_box[4] && player_box[7]
			)
		{
			return 1;
		}

		if (
			!forget_block && player_box[2] && player_box[5] && !is_box_full[8]
			)
		{
			return 8;
		}
		if (
			!forget_block && player_box[2] && !is_box_full[5] && player_box[8]
			)
		{
			return 5;
		}
		if (
			!forget_block && !is_box_full[2] && player_box[5] && player_box[8]
			)
		{
			return 2;
		}

		if (
			!forget_block && player_box[0] && player_box[4] && !is_box_full[8]
			)
		{
			return 8;
		}
		if (
			!forget_block && player_box[0] && !is_box_full[4] && player_box[8]
			)
		{
			return 4;
		}
		if (
			!forget_block && !is_box_full[0] && player_box[4] && player_box[8]
			)
		{
			return 0;
		}

		if (
			!forget_block && player_box[2] && player_box[4] && !is_box_full[6]
			)
		{
			return 6;
		}
		if (
			!forget_block && player_box[2] && !is_box_full[4] && player_box[6]
			)
		{
			return 4;
		}
		if (
			!forget_block && !is_box_full[2] && player_box[4] && player_box[6]
			)
		{
			return 2;
		}

		//ai

		if (ai_box[0] && !is_box_full[4] && !is_box_full[8])
		{
			// Reached when no win or block was taken. Each of the eight lines is examined once.
			// When it holds exactly one AI mark and two free cells, both free cells are appended
			// to final. The else-if chain adds at most one pair per line.
			final.Add(4);
			final.Add(8);
		}
		else if (!is_box_full[0] && !is_box_full[4] && ai_box[8])
		{
			final.Add(0);
			final.Add(4);
		}
		else if (!is_box_full[0] && ai_box[4] && !is_box_full[8])
		{
			final.Add(0);
			final.Add(8);
		}

		if (ai_box[0] && !is_box_full[1] && !is_box_full[2])
		{
			final.Add(1);
			final.Add(2);
		}
		else if (!is_box_full[0] && !is_box_full[1] && ai_box[2])
		{
			final.Add(0);
			final.Add(1);
		}
		else if (!is_box_full[0] && ai_box[1] && !is_box_full[2])
		{
			final.Add(0);
			final.Add(2);
		}

		if (ai_box[2] && !is_box_full[4] && !is_box_full[6])
		{
			final.Add(4);
			final.Add(6);
		}
		else if (!is_box_full[2] && !is_box_full[4] && ai_box[6])
		{
			final.Add(2);
			final.Add(4);
		}
		else if (!is_box_full[2] && ai_box[4] && !is_box_full[6])
		{
			final.Add(2);
			final.Add(6);
		}

		if (ai_box[3] && !is_box_full[4] && !is_box_full[5])
		{
			final.Add(4);
			final.Add(5);
		}
		else if (!is_box_full[3] && !is_box_full[4] && ai_box[5])
		{
			final.Add(3);
			final.Add(4);
		}
		else if (!is_box_full[3] && ai_box[4] && !is_box_full[5])
		{
			final.Add(3);
			final.Add(5);
		}

		if (ai_box[6] && !is_box_full[7] && !is_box_full[8])
		{
			// The order of the two added cells does not matter, because the pick from final is
			// random by index.
			final.Add(8);
			final.Add(7);
		}
		else if (!is_box_full[6] && !is_box_full[7] && ai_box[8])
		{
			final.Add(6);
			final.Add(7);
		}
		else if (!is_box_full[6] && ai_box[7] && !is_box_full[8])
		{
			final.Add(6);
			final.Add(8);
		}

		if (ai_box[0] && !is_box_full[3] && !is_box_full[6])
		{
			final.Add(3);
			final.Add(6);
		}
		else if (!is_box_full[0] && !is_box_full[3] && ai_box[6])
		{
			final.Add(0);
			final.Add(3);
		}
		else if (!is_box_full[0] && ai_box[3] && !is_box_full[6])
		{
			final.Add(0);
			final.Add(6);
		}

		if (ai_box[1] && !is_box_full[4] && !is_box_full[7])
		{
			final.Add(4);
			final.Add(7);
		}
		else if (!is_box_full[1] && !is_box_full[4] && ai_box[7])
		{
			final.Add(4);
			final.Add(1);
		}
		else if (!is_box_full[1] && ai_box[4] && !is_box_full[7])
		{
			final.Add(7);
			final.Add(1);
		}

		if (ai_box[2] && !is_box_full[5] && !is_box_full[8])
		{
			final.Add(5);
			final.Add(8);
		}
		else if (!is_box_full[2] && !is_box_full[5] && ai_box[8])
		{
			final.Add(2);
			final.Add(5);
		}
		else if (!is_box_full[2] && ai_box[5] && !is_box_full[8])
		{
			final.Add(2);
			final.Add(8);
		}

		if (final.Count > 0)
		{
			// A cell shared by several qualifying lines is added once per line, which raises its
			// chance of being picked. Example: the AI holds 0 and 2, the player holds 1, and the
			// rest is free. The list becomes [4,8,4,6,3,6,5,8], so 4, 6 and 8 each have a 2/8
			// chance and 3 and 5 each have 1/8.
			return final[Random.Range(0, final.Count)];
		}

		if (!is_box_full[4])
		{
			// When no AI line can be extended, the centre is taken whenever it is free, with no
			// randomness.
			return 4;
		}

		// Corners are listed before edges, but the pick below is uniform. Listing order therefore
		// has no effect on which free cell is chosen.
		if (!is_box_full[0])
		{
			final1.Add(0);
		}
		if (!is_box_full[2])
		{
			final1.Add(2);
		}
		if (!is_box_full[6])
		{
			final1.Add(6);
		}
		if (!is_box_full[8])
		{
			final1.Add(8);
		}
		if (!is_box_full[1])
		{
			final1.Add(1);
		}
		if (!is_box_full[3])
		{
			final1.Add(3);
		}
		if (!is_box_full[5])
		{
			final1.Add(5);
		}
		if (!is_box_full[7])
		{
			final1.Add(7);
		}

		if (final1.Count > 0)
		{
			// Random.Range(0, Count) excludes Count, so every index into final1 can be chosen and
			// none falls outside it.
			return final1[Random.Range(0, final1.Count)];
		}

		// Reached only when all nine cells are marked full. 500 lies outside the 0 to 8 range and
		// signals that no move exists, so callers must check for it before using the result as an
		// index.
		return 500;
	}

	/// <summary>
	/// Picks the AI's next cell with no random skipping. It completes an AI line when possible,
	/// otherwise blocks a player line, and then falls through the same extend, centre and
	/// random-cell stages as AIChoice_Medium.
	/// </summary>
	public static int AIChoice_Hard(bool[] is_box_full, bool[] ai_box, bool[] player_box)
	{
		List<int> final = new List<int>();
		List<int> final1 = new List<int>();


		if (ai_box[0] && ai_box[1] && !is_box_full[2])
		{
			// Win tests come before block tests, so a completable AI line is always preferred over
			// stopping the player. Example: the AI holds 0 and 1, the player holds 3 and 4, and
			// cells 2 and 5 are free, so this returns 2, not 5.
			return 2;
		}
		if (ai_box[0] && !is_box_full[1] && ai_box[2])
		{
			return 1;
		}
		if (!is_box_full[0] && ai_box[1] && ai_box[2])
		{
			return 0;
		}
		if (
			ai_box[3] && ai_box[4] && !is_box_full[5]
			)
		{
			return 5;
		}
		if (ai_box[3] && !is_box_full[4] && ai_box[5])
		{
			return 4;
		}
		if (!is_box_full[3] && ai_box[4] && ai_box[5])
		{
			return 3;
		}
		if (
			ai_box[6] && ai_box[7] && !is_box_full[8]
			)
		{
			return 8;
		}
		if (ai_box[6] && !is_box_full[7] && ai_box[8])
		{
			return 7;
		}
		if (!is_box_full[6] && ai_box[7] && ai_box[8])
		{
			return 6;
		}

		if (
			ai_box[0] && ai_box[3] && !is_box_full[6]
			)
		{
			return 6;
		}
		if (
			ai_box[0] && !is_box_full[3] && ai_box[6]
			)
		{
			return 3;
		}
		if (
			!is_box_full[0] && ai_box[3] && ai_box[6]
			)
		{
			return 0;
		}

		if (
			ai_box[1] && ai_box[4] && !is_box_full[7]
			)
		{
			return 7;
		}
		if (
			ai_box[1] && !is_box_full[4] && ai_box[7]
			)
		{
			return 4;
		}
		if (
			!is_box_full[1] && ai_box[4] && ai_box[7]
			)
		{
			return 1;
		}

		if (
			ai_box[2] && ai_box[5] && !is_box_full[8]
			)
		{
			return 8;
		}
		if (
			ai_box[2] && !is_box_full[5] && ai_box[8]
			)
		{
			return 5;
		}
		if (
			!is_box_full[2] && ai_box[5] && ai_box[8]
			)
		{
			return 2;
		}

		if (
			ai_box[0] && ai_box[4] && !is_box_full[8]
			)
		{
			return 8;
		}
		if (
			ai_box[0] && !is_box_full[4] && ai_box[8]
			)
		{
			return 4;
		}
		if (
			!is_box_full[0] && ai_box[4] && ai_box[8]
			)
		{
			return 0;
		}

		if (
			ai_box[2] && ai_box[4] && !is_box_full[6]
			)
		{
			return 6;
		}
		if (
			ai_box[2] && !is_box_full[4] && ai_box[6]
			)
		{
			return 4;
		}
		if (
			!is_box_full[2] && ai_box[4] && ai_box[6]
			)
		{
			return 2;
		}

		if (player_box[0] && player_box[1] && !is_box_full[2])
		{
			// Only reached when no AI line can be completed. The first player threat in row,
			// column, diagonal order is blocked. If the player has two open threats at once, only
			// one of them can be answered.
			return 2;
		}
		if (player_box[0] && !is_box_full[1] && player_box[2])
		{
			return 1;
		}
		if (!is_box_full[0] && player_box[1] && player_box[2])
		{
			return 0;
		}
		if (
			player_box[3] && player_box[4] && !is_box_full[5]
			)
		{
			return 5;
		}
		if (player_box[3] && !is_box_full[4] && player_box[5])
		{
			return 4;
		}
		if (!is_box_full[3] && player_box[4] && player_box[5])
		{
			return 3;
		}
		if (
			player_box[6] && player_box[7] && !is_box_full[8]
			)
		{
			return 8;
		}
		if (player_box[6] && !is_box_full[7] && player_box[8])
		{
			return 7;
		}
		if (!is_box_full[6] && player_box[7] && player_box[8])
		{
			return 6;
		}


		if (
			player_box[0] && player_box[3] && !is_box_full[6]
			)
		{
			return 6;
		}
		if (
			player_box[0] && !is_box_full[3] && player_box[6]
			)
		{
			return 3;
		}
		if (
			!is_box_full[0] && player_box[3] && player_box[6]
			)
		{
			return 0;
		}

		if (
			player_box[1] && player_box[4] && !is_box_full[7]
			)
		{
			return 7;
		}
		if (
			player_box[1] && !is_box_full[4] && player_box[7]
			)
		{
			return 4;
		}
		if (
			!is_box_full[1] && player_box[4] && player_box[7]
			)
		{
			return 1;
		}

		if (
			player_box[2] && player_box[5] && !is_box_full[8]
			)
		{
			return 8;
		}
		if (
			player_box[2] && !is_box_full[5] && player_box[8]
			)
		{
			return 5;
		}
		if (
			!is_box_full[2] && player_box[5] && player_box[8]
			)
		{
			return 2;
		}

		if (
			player_box[0] && player_box[4] && !is_box_full[8]
			)
		{
			return 8;
		}
		if (
			player_box[0] && !is_box_full[4] && player_box[8]
			)
		{
			return 4;
		}
		if (
			!is_box_full[0] && player_box[4] && player_box[8]
			)
		{
			return 0;
		}

		if (
			player_box[2] && player_box[4] && !is_box_full[6]
			)
		{
			return 6;
		}
		if (
			player_box[2] && !is_box_full[4] && player_box[6]
			)
		{
			return 4;
		}
		if (
			!is_box_full[2] && player_box[4] && player_box[6]
			)
		{
			return 2;
		}

		//ai

		if (ai_box[0] && !is_box_full[4] && !is_box_full[8])
		{
			// From here on the logic matches AIChoice_Medium. Each line with one AI mark and two
			// free cells adds both free cells to final, and duplicates across lines weight the
			// random choice.
			final.Add(4);
			final.Add(8);
		}
		else if (!is_box_full[0] && !is_box_full[4] && ai_box[8])
		{
			final.Add(0);
			final.Add(4);
		}
		else if (!is_box_full[0] && ai_box[4] && !is_box_full[8])
		{
			final.Add(0);
			final.Add(8);
		}

		if (ai_box[0] && !is_box_full[1] && !is_box_full[2])
		{
			final.Add(1);
			final.Add(2);
		}
		else if (!is_box_full[0] && !is_box_full[1] && ai_box[2])
		{
			final.Add(0);
			final.Add(1);
		}
		else if (!is_box_full[0] && ai_box[1] && !is_box_full[2])
		{
			final.Add(0);
			final.Add(2);
		}

		if (ai_box[2] && !is_box_full[4] && !is_box_full[6])
		{
			final.Add(4);
			final.Add(6);
		}
		else if (!is_box_full[2] && !is_box_full[4] && ai_box[6])
		{
			final.Add(2);
			final.Add(4);
		}
		else if (!is_box_full[2] && ai_box[4] && !is_box_full[6])
		{
			final.Add(2);
			final.Add(6);
		}

		if (ai_box[3] && !is_box_full[4] && !is_box_full[5])
		{
			final.Add(4);
			final.Add(5);
		}
		else if (!is_box_full[3] && !is_box_full[4] && ai_box[5])
		{
			final.Add(3);
			final.Add(4);
		}
		else if (!is_box_full[3] && ai_box[4] && !is_box_full[5])
		{
			final.Add(3);
			final.Add(5);
		}

		if (ai_box[6] && !is_box_full[7] && !is_box_full[8])
		{
			final.Add(8);
			final.Add(7);
		}
		else if (!is_box_full[6] && !is_box_full[7] && ai_box[8])
		{
			final.Add(6);
			final.Add(7);
		}
		else if (!is_box_full[6] && ai_box[7] && !is_box_full[8])
		{
			final.Add(6);
			final.Add(8);
		}

		if (ai_box[0] && !is_box_full[3] && !is_box_full[6])
		{
			final.Add(3);
			final.Add(6);
		}
		else if (!is_box_full[0] && !is_box_full[3] && ai_box[6])
		{
			final.Add(0);
			final.Add(3);
		}
		else if (!is_box_full[0] && ai_box[3] && !is_box_full[6])
		{
			final.Add(0);
			final.Add(6);
		}

		if (ai_box[1] && !is_box_full[4] && !is_box_full[7])
		{
			final.Add(4);
			final.Add(7);
		}
		else if (!is_box_full[1] && !is_box_full[4] && ai_box[7])
		{
			final.Add(4);
			final.Add(1);
		}
		else if (!is_box_full[1] && ai_box[4] && !is_box_full[7])
		{
			final.Add(7);
			final.Add(1);
		}

		if (ai_box[2] && !is_box_full[5] && !is_box_full[8])
		{
			final.Add(5);
			final.Add(8);
		}
		else if (!is_box_full[2] && !is_box_full[5] && ai_box[8])
		{
			final.Add(2);
			final.Add(5);
		}
		else if (!is_box_full[2] && ai_box[5] && !is_box_full[8])
		{
			final.Add(2);
			final.Add(8);
		}

		if (final.Count > 0)
		{
			// Picks uniformly by position in final. For example, with final = [4,8,1,2,3,6], each
			// cell has a 1/6 chance.
			return final[Random.Range(0, final.Count)];
		}
		if (!is_box_full[4])
		{
			// The centre is taken only when no line can be extended, so on an empty board this is
			// the move chosen.
			return 4;
		}

		if (!is_box_full[0])
		{
			final1.Add(0);
		}
		if (!is_box_full[2])
		{
			final1.Add(2);
		}
		if (!is_box_full[6])
		{
			final1.Add(6);
		}
		if (!is_box_full[8])
		{
			final1.Add(8);
		}
		if (!is_box_full[1])
		{
			final1.Add(1);
		}
		if (!is_box_full[3])
		{
			final1.Add(3);
		}
		if (!is_box_full[5])
		{
			final1.Add(5);
		}
		if (!is_box_full[7])
		{
			final1.Add(7);
		}
		if (final1.Count > 0)
		{
			// Every free cell is equally likely here, because each one appears in final1 exactly
			// once.
			return final1[Random.Range(0, final1.Count)];
		}
		// Same out-of-range sentinel as in AIChoice_Medium, returned only when no cell is free.
		return 500;

	}

	// Update is called once per frame
	void Update()
	{

	}
}
