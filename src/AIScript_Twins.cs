/*
 * Picks the computer's next cell in a game played on two 3x3 boards, called tables A and B, and
 * separately tests one board for three marked cells in a line. Each board arrives as three bool
 * arrays indexed 0–8 row by row: occupied cells, the computer's cells and the player's cells. The
 * three difficulty methods share one priority ladder: finish a computer line, block a player line,
 * extend a line holding one computer mark, take a center, then take any free cell. They differ
 * only in how often random draws make them skip steps. All of them return 0–8 for table A, 40–48
 * for table B, or 500 when nothing is free. No state is kept between calls: every method that does
 * work is static and reads only its arguments.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// Unity component whose working methods are all static, so the move logic is called through the
/// class name rather than through an instance in the scene; its lifecycle methods do nothing.
/// </summary>
public class AIScript_Twins : MonoBehaviour {
    /// <summary>
    /// Empty, so attaching the component sets nothing up; the static methods need no initialisation
    /// and read no fields.
    /// </summary>
    void Start() {
    }
    //returns true if tictactoe has won on the given table
    public static bool checkWin(bool[] table, out int[] winners) {
        // Lines are tried rows first (0-1-2, 3-4-5, 6-7-8), then columns, then the two diagonals,
        // and the first complete line returns at once. With cells 0, 1, 2, 3 and 6 all true, both
        // the top row and the left column are complete, and the result is {0,1,2} because rows are
        // checked first.
        if (table[0] && table[1] && table[2]) {
            // Every exit path assigns winners before returning, as C# requires of an out
            // parameter; each branch builds a new three-element array listing that line's cells in
            // ascending order.
            winners = new int[] {0,1,2};
            return true;
        }
        if (table[3] && table[4] && table[5]) {
            winners = new int[] {3,4,5};
            return true;
        }
        if (table[6] && table[7] && table[8]) {
            winners = new int[] {6,7,8};
            return true;
        }
        // Columns step by three through the row-by-row layout: 0-3-6, then 1-4-7, then 2-5-8.
        if (table[0] && table[3] && table[6]) {
            winners = new int[] {0,3,6};
            return true;
        }
        if (table[1] && table[4] && table[7]) {
            winners = new int[] {1,4,7};
            return true;
        }
        if (table[2] && table[5] && table[8]) {
            winners = new int[] {2,5,8};
            return true;
        }
        // Main diagonal 0-4-8; the anti-diagonal 2-4-6 follows. Both pass through cell 4, so the
        // center takes part in four of the eight line tests.
        if (table[0] && table[4] && table[8]) {
            winners = new int[] { 0, 4, 8 };
            return true;
        }
        if (table[2] && table[4] && table[6]) {
            winners = new int[] { 2, 4, 6 };
            return true;
        }
        // No line is complete. winners must still be assigned, and {0,0,0} looks like a real cell
        // list, so read winners only when the method returns true.
        winners = new int[] {0,0,0};
        return false;
    }
	/// <summary>
	/// Easy level. It uses the same ladder as the harder levels, but finishing a computer line,
	/// blocking a player line and extending a computer line are each skipped independently with a
	/// 40% chance per call. All six arrays need at least nine entries and are only read. A skipped
	/// step falls through to the next one, so with all three skipped the result comes only from the
	/// center and free-cell fallback.
	/// </summary>
	public static int AIChoice_Easy(bool[] is_box_full, bool[] ai_box, bool[] player_box, bool[] is_box_fullB, bool[] ai_boxB, bool[] player_boxB) {
        // The skip flags start false and are set by the draws below. Each draw is independent, so
        // all three can be true in one call: 0.4 × 0.4 × 0.4 = 6.4% of calls.
        bool forget_win = false;
        bool forget_extend = false;
        bool forget_block = false;
        // The int overload of UnityEngine.Random.Range excludes its upper bound, so it yields 0 to
        // 99. Values 60 to 99 pass the > 59 test, which is 40 outcomes of 100, giving forget_win a
        // 40% chance.
        if (UnityEngine.Random.Range(0, 100) > 59) {
            forget_win = true;
        }
        // forget_block gates the player-blocking chains for both tables. Blocking runs only after
        // every computer completion test has failed, so a win is preferred. With the computer on A
        // 3 and 4, the player on A 0 and 1, and cells 2 and 5 free, the result is 5, not 2, unless
        // forget_win was drawn.
        if (UnityEngine.Random.Range(0, 100) > 59) {
            forget_block = true;
        }
        // forget_extend gates both extend blocks below. When it is true, easy_or stays empty and
        // the method goes straight to the center and free-cell fallback.
        if (UnityEngine.Random.Range(0, 100) > 59) {
            forget_extend = true;
        }

        // easy_or first collects extend candidates, and if any exist one is returned, so the list
        // is still empty when the fallback later adds to it. The completion chain that follows
        // tests each line of table A, then each line of table B, for two computer cells plus a
        // free third cell, and returns that third cell. Table B cells come back as 40 plus the
        // index: the computer on B 0 and 1 with B 2 free gives 42.
        List<int> easy_or = new List<int>();
        //check for near wins
        //table A rows
        if (!forget_win && ai_box[0] && ai_box[1] && is_box_full[2] == false) { return 2; }
        else if (!forget_win && ai_box[0] && is_box_full[1] == false && ai_box[2]) { return 1; }
        else if (!forget_win && is_box_full[0] == false && ai_box[1] && ai_box[2]) { return 0; }

        else if (!forget_win && ai_box[3] && ai_box[4] && is_box_full[5] == false) { return 5; }
        else if (!forget_win && ai_box[3] && is_box_full[4] == false && ai_box[5]) { return 4; }
        else if (!forget_win && is_box_full[3] == false && ai_box[4] && ai_box[5]) { return 3; }

        else if (!forget_win && ai_box[6] && ai_box[7] && is_box_full[8] == false) { return 8; }
        else if (!forget_win && ai_box[6] && is_box_full[7] == false && ai_box[8]) { return 7; }
        else if (!forget_win && is_box_full[6] == false && ai_box[7] && ai_box[8]) { return 6; }

        //table A columns
        else if (!forget_win && ai_box[0] && ai_box[3] && is_box_full[6] == false) { return 6; }
        else if (!forget_win && ai_box[0] && is_box_full[3] == false && ai_box[6]) { return 3; }
        else if (!forget_win && is_box_full[0] == false && ai_box[3] && ai_box[6]) { return 0; }

        else if (!forget_win && ai_box[1] && ai_box[4] && is_box_full[7] == false) { return 7; }
        else if (!forget_win && ai_box[1] && is_box_full[4] == false && ai_box[7]) { return 4; }
        else if (!forget_win && is_box_full[1] == false && ai_box[4] && ai_box[7]) { return 1; }

        else if (!forget_win && ai_box[2] && ai_box[5] && is_box_full[8] == false) { return 8; }
        else if (!forget_win && ai_box[2] && is_box_full[5] == false && ai_box[8]) { return 5; }
        else if (!forget_win && is_box_full[2] == false && ai_box[5] && ai_box[8]) { return 2; }

        //table A diagonals
        else if (!forget_win && ai_box[0] && ai_box[4] && is_box_full[8] == false) { return 8; }
        else if (!forget_win && ai_box[0] && is_box_full[4] == false && ai_box[8]) { return 4; }
        else if (!forget_win && is_box_full[0] == false && ai_box[4] && ai_box[8]) { return 0; }

        else if (!forget_win && ai_box[2] && ai_box[4] && is_box_full[6] == false) { return 6; }
        else if (!forget_win && ai_box[2] && is_box_full[4] == false && ai_box[6]) { return 4; }
        else if (!forget_win && is_box_full[2] == false && ai_box[4] && ai_box[6]) { return 2; }

        //table B rows
        else if (!forget_win && ai_boxB[0] && ai_boxB[1] && is_box_fullB[2] == false) { return 42; }
        else if (!forget_win && ai_boxB[0] && is_box_fullB[1] == false && ai_boxB[2]) { return 41; }
        else if (!forget_win && is_box_fullB[0] == false && ai_boxB[1] && ai_boxB[2]) { return 40; }

        else if (!forget_win && ai_boxB[3] && ai_boxB[4] && is_box_fullB[5] == false) { return 45; }
        else if (!forget_win && ai_boxB[3] && is_box_fullB[4] == false && ai_boxB[5]) { return 44; }
        else if (!forget_win && is_box_fullB[3] == false && ai_boxB[4] && ai_boxB[5]) { return 43; }

        else if (!forget_win && ai_boxB[6] && ai_boxB[7] && is_box_fullB[8] == false) { return 48; }
        else if (!forget_win && ai_boxB[6] && is_box_fullB[7] == false && ai_boxB[8]) { return 47; }
        else if (!forget_win && is_box_fullB[6] == false && ai_boxB[7] && ai_boxB[8]) { return 46; }

        //table B columns
        else if (!forget_win && ai_boxB[0] && ai_boxB[3] && is_box_fullB[6] == false) { return 46; }
        else if (!forget_win && ai_boxB[0] && is_box_fullB[3] == false && ai_boxB[6]) { return 43; }
        else if (!forget_win && is_box_fullB[0] == false && ai_boxB[3] && ai_boxB[6]) { return 40; }

        else if (!forget_win && ai_boxB[1] && ai_boxB[4] && is_box_fullB[7] == false) { return 47; }
        else if (!forget_win && ai_boxB[1] && is_box_fullB[4] == false && ai_boxB[7]) { return 44; }
        else if (!forget_win && is_box_fullB[1] == false && ai_boxB[4] && ai_boxB[7]) { return 41; }

        else if (!forget_win && ai_boxB[2] && ai_boxB[5] && is_box_fullB[8] == false) { return 48; }
        else if (!forget_win && ai_boxB[2] && is_box_fullB[5] == false && ai_boxB[8]) { return 45; }
        else if (!forget_win && is_box_fullB[2] == false && ai_boxB[5] && ai_boxB[8]) { return 42; }

        //table B diagonals
        else if (!forget_win && ai_boxB[0] && ai_boxB[4] && is_box_fullB[8] == false) { return 48; }
        else if (!forget_win && ai_boxB[0] && is_box_fullB[4] == false && ai_boxB[8]) { return 44; }
        else if (!forget_win && is_box_fullB[0] == false && ai_boxB[4] && ai_boxB[8]) { return 40; }

        else if (!forget_win && ai_boxB[2] && ai_boxB[4] && is_box_fullB[6] == false) { return 46; }
        else if (!forget_win && ai_boxB[2] && is_box_fullB[4] == false && ai_boxB[6]) { return 44; }
        else if (!forget_win && is_box_fullB[2] == false && ai_boxB[4] && ai_boxB[6]) { return 42; }

        //table A player near wins
        if(!forget_block && player_box[0] && player_box[1] && is_box_full[2] == false) { return 2; }
        else if (!forget_block && player_box[0] && is_box_full[1] == false && player_box[2]) { return 1; }
        else if (!forget_block && is_box_full[0] == false && player_box[1] && player_box[2]) { return 0; }

        else if(!forget_block && player_box[3] && player_box[4] && is_box_full[5] == false) { return 5; }
        else if(!forget_block && player_box[3] && is_box_full[4] == false && player_box[5]) { return 4; }
        else if(!forget_block && is_box_full[3] == false && player_box[4] && player_box[5]) { return 3; }

        else if(!forget_block && player_box[6] && player_box[7] && is_box_full[8] == false) { return 8; }
        else if(!forget_block && player_box[6] && is_box_full[7] == false && player_box[8]) { return 7; }
        else if(!forget_block && is_box_full[6] == false && player_box[7] && player_box[8]) { return 6; }

        //table A columns
        else if(!forget_block && player_box[0] && player_box[3] && is_box_full[6] == false) { return 6; }
        else if(!forget_block && player_box[0] && is_box_full[3] == false && player_box[6]) { return 3; }
        else if(!forget_block && is_box_full[0] == false && player_box[3] && player_box[6]) { return 0; }

        else if(!forget_block && player_box[1] && player_box[4] && is_box_full[7] == false) { return 7; }
        else if(!forget_block && player_box[1] && is_box_full[4] == false && player_box[7]) { return 4; }
        else if(!forget_block && is_box_full[1] == false && player_box[4] && player_box[7]) { return 1; }

        else if(!forget_block && player_box[2] && player_box[5] && is_box_full[8] == false) { return 8; }
        else if(!forget_block && player_box[2] && is_box_full[5] == false && player_box[8]) { return 5; }
        else if(!forget_block && is_box_full[2] == false && player_box[5] && player_box[8]) { return 2; }

        //table A diagonals
        else if(!forget_block && player_box[0] && player_box[4] && is_box_full[8] == false) { return 8; }
        else if(!forget_block && player_box[0] && is_box_full[4] == false && player_box[8]) { return 4; }
        else if(!forget_block && is_box_full[0] == false && player_box[4] && player_box[8]) { return 0; }

        else if(!forget_block && player_box[2] && player_box[4] && is_box_full[6] == false) { return 6; }
        else if(!forget_block && player_box[2] && is_box_full[4] == false && player_box[6]) { return 4; }
        else if(!forget_block && is_box_full[2] == false && player_box[4] && player_box[6]) { return 2; }

        //table B player near wins
        if (!forget_block && player_boxB[0] && player_boxB[1] && is_box_fullB[2] == false) { return 42; }
        else if (!forget_block && player_boxB[0] && is_box_fullB[1] == false && player_boxB[2]) { return 41; }
        else if (!forget_block && is_box_fullB[0] == false && player_boxB[1] && player_boxB[2]) { return 40; }

        else if (!forget_block && player_boxB[3] && player_boxB[4] && is_box_fullB[5] == false) { return 45; }
        else if (!forget_block && player_boxB[3] && is_box_fullB[4] == false && player_boxB[5]) { return 44; }
        else if (!forget_block && is_box_fullB[3] == false && player_boxB[4] && player_boxB[5]) { return 43; }

        else if (!forget_block && player_boxB[6] && player_boxB[7] && is_box_fullB[8] == false) { return 48; }
        else if (!forget_block && player_boxB[6] && is_box_fullB[7] == false && player_boxB[8]) { return 47; }
        else if (!forget_block && is_box_fullB[6] == false && player_boxB[7] && player_boxB[8]) { return 46; }

        //table B columns
        else if (!forget_block && player_boxB[0] && player_boxB[3] && is_box_fullB[6] == false) { return 46; }
        else if (!forget_block && player_boxB[0] && is_box_fullB[3] == false && player_boxB[6]) { return 43; }
        else if (!forget_block && is_box_fullB[0] == false && player_boxB[3] && player_boxB[6]) { return 40; }

        else if (!forget_block && player_boxB[1] && player_boxB[4] && is_box_fullB[7] == false) { return 47; }
        else if (!forget_block && player_boxB[1] && is_box_fullB[4] == false && player_boxB[7]) { return 44; }
        else if (!forget_block && is_box_fullB[1] == false && player_boxB[4] && player_boxB[7]) { return 41; }

        else if (!forget_block && player_boxB[2] && player_boxB[5] && is_box_fullB[8] == false) { return 48; }
        else if (!forget_block && player_boxB[2] && is_box_fullB[5] == false && player_boxB[8]) { return 45; }
        else if (!forget_block && is_box_fullB[2] == false && player_boxB[5] && player_boxB[8]) { return 42; }

        //table B diagonals
        else if (!forget_block && player_boxB[0] && player_boxB[4] && is_box_fullB[8] == false) { return 48; }
        else if (!forget_block && player_boxB[0] && is_box_fullB[4] == false && player_boxB[8]) { return 44; }
        else if (!forget_block && is_box_fullB[0] == false && player_boxB[4] && player_boxB[8]) { return 40; }

        else if (!forget_block && player_boxB[2] && player_boxB[4] && is_box_fullB[6] == false) { return 46; }
        else if (!forget_block && player_boxB[2] && is_box_fullB[4] == false && player_boxB[6]) { return 44; }
        else if (!forget_block && is_box_fullB[2] == false && player_boxB[4] && player_boxB[6]) { return 42; }


        //ai self corners
        if (!forget_extend) {
            // Extend step, one group per line. When a line holds one computer mark and its other
            // two cells are free, both free cells become candidates. This group is the 0-4-8
            // diagonal, and its else-if branches cover the mark at 0, at 8 or at 4, so at most one
            // branch adds per group. Example: with the computer only on A 0 and the rest empty,
            // this group adds 4 and 8.
            if (ai_box[0] && !is_box_full[4] && (!is_box_full[8])) { easy_or.Add(4); easy_or.Add(8); }
            else if (!is_box_full[0] && !is_box_full[4] && ai_box[8]) { easy_or.Add(0); easy_or.Add(4); }
            else if (!is_box_full[0] && ai_box[4] && !is_box_full[8]) { easy_or.Add(0); easy_or.Add(8); }

            // Top row 0-1-2. Continuing the example with the computer only on A 0, this group adds
            // 1 and 2, and the left-column group below adds 3 and 6. That gives six candidates in
            // all, each picked with chance 1/6.
            if (ai_box[0] && !is_box_full[1] && (!is_box_full[2])) { easy_or.Add(1); easy_or.Add(2); }
            else if (!is_box_full[0] && !is_box_full[1] && ai_box[2]) { easy_or.Add(0); easy_or.Add(1); }
            else if (!is_box_full[0] && ai_box[1] && !is_box_full[2]) { easy_or.Add(0); easy_or.Add(2); }

            // Anti-diagonal 2-4-6. A line that already holds a player mark or two computer marks
            // adds nothing, because every branch needs two cells that are not full.
            if (ai_box[2] && !is_box_full[4] && (!is_box_full[6])) { easy_or.Add(4); easy_or.Add(6); }
            else if (!is_box_full[2] && !is_box_full[4] && ai_box[6]) { easy_or.Add(2); easy_or.Add(4); }
            else if (!is_box_full[2] && ai_box[4] && !is_box_full[6]) { easy_or.Add(2); easy_or.Add(6); }

            // Middle row 3-4-5. A computer mark at 3 adds 4 and 5, a mark at 5 adds 3 and 4, and a
            // mark at 4 adds 3 and 5.
            if (ai_box[3] && !is_box_full[4] && (!is_box_full[5])) { easy_or.Add(4); easy_or.Add(5); }
            else if (!is_box_full[3] && !is_box_full[4] && ai_box[5]) { easy_or.Add(3); easy_or.Add(4); }
            else if (!is_box_full[3] && ai_box[4] && !is_box_full[5]) { easy_or.Add(3); easy_or.Add(5); }

            // Bottom row 6-7-8. Candidates are added 8 before 7 here, but order inside easy_or
            // does not matter because the pick below is uniform over positions.
            if (ai_box[6] && !is_box_full[7] && (!is_box_full[8])) { easy_or.Add(8); easy_or.Add(7); }
            else if (!is_box_full[6] && !is_box_full[7] && ai_box[8]) { easy_or.Add(6); easy_or.Add(7); }
            else if (!is_box_full[6] && ai_box[7] && !is_box_full[8]) { easy_or.Add(6); easy_or.Add(8); }

            // Left column 0-3-6, stepping by three through the row-by-row layout.
            if (ai_box[0] && !is_box_full[3] && (!is_box_full[6])) { easy_or.Add(3); easy_or.Add(6); }
            else if (!is_box_full[0] && !is_box_full[3] && ai_box[6]) { easy_or.Add(0); easy_or.Add(3); }
            else if (!is_box_full[0] && ai_box[3] && !is_box_full[6]) { easy_or.Add(0); easy_or.Add(6); }

            // Middle column 1-4-7. With the computer only on the center, the four lines through 4
            // add 0 and 8, then 2 and 6, then 3 and 5, then 7 and 1, so every edge and corner of
            // table A appears exactly once among eight candidates.
            if (ai_box[1] && !is_box_full[4] && (!is_box_full[7])) { easy_or.Add(4); easy_or.Add(7); }
            else if (!is_box_full[1] && !is_box_full[4] && ai_box[7]) { easy_or.Add(4); easy_or.Add(1); }
            else if (!is_box_full[1] && ai_box[4] && !is_box_full[7]) { easy_or.Add(7); easy_or.Add(1); }

            // Right column 2-5-8, the last of the eight table A groups. The groups are separate if
            // statements, so one cell can be added by several lines and then appears in the list
            // more than once.
            if (ai_box[2] && !is_box_full[5] && (!is_box_full[8])) { easy_or.Add(5); easy_or.Add(8); }
            else if (!is_box_full[2] && !is_box_full[5] && ai_box[8]) { easy_or.Add(2); easy_or.Add(5); }
            else if (!is_box_full[2] && ai_box[5] && !is_box_full[8]) { easy_or.Add(2); easy_or.Add(8); }


        }//end of !forget_extend

        //ai B self corner
        if (!forget_extend) {
            // The same eight groups run for table B, reading the B arrays and adding 40 plus the
            // cell index; a lone computer mark on B 0 adds 44 and 48 here. Candidates from both
            // tables share easy_or, so table B moves compete with table A moves in one random
            // pick.
            if (ai_boxB[0] && !is_box_fullB[4] && (!is_box_fullB[8])) { easy_or.Add(44); easy_or.Add(48); }
            else if (!is_box_fullB[0] && !is_box_fullB[4] && ai_boxB[8]) { easy_or.Add(40); easy_or.Add(44); }
            else if (!is_box_fullB[0] && ai_boxB[4] && !is_box_fullB[8]) { easy_or.Add(40); easy_or.Add(48); }

            if (ai_boxB[0] && !is_box_fullB[1] && (!is_box_fullB[2])) { easy_or.Add(41); easy_or.Add(42); }
            else if (!is_box_fullB[0] && !is_box_fullB[1] && ai_boxB[2]) { easy_or.Add(40); easy_or.Add(41); }
            else if (!is_box_fullB[0] && ai_boxB[1] && !is_box_fullB[2]) { easy_or.Add(40); easy_or.Add(42); }

            if (ai_boxB[2] && !is_box_fullB[4] && (!is_box_fullB[6])) { easy_or.Add(44); easy_or.Add(46); }
            else if (!is_box_fullB[2] && !is_box_fullB[4] && ai_boxB[6]) { easy_or.Add(42); easy_or.Add(44); }
            else if (!is_box_fullB[2] && ai_boxB[4] && !is_box_fullB[6]) { easy_or.Add(42); easy_or.Add(46); }

            if (ai_boxB[3] && !is_box_fullB[4] && (!is_box_fullB[5])) { easy_or.Add(44); easy_or.Add(45); }
            else if (!is_box_fullB[3] && !is_box_fullB[4] && ai_boxB[5]) { easy_or.Add(43); easy_or.Add(44); }
            else if (!is_box_fullB[3] && ai_boxB[4] && !is_box_fullB[5]) { easy_or.Add(43); easy_or.Add(45); }

            // Bottom row of table B, cells 46-47-48.
            if (ai_boxB[6] && !is_box_fullB[7] && (!is_box_fullB[8])) { easy_or.Add(48); easy_or.Add(47); }
            else if (!is_box_fullB[6] && !is_box_fullB[7] && ai_boxB[8]) { easy_or.Add(46); easy_or.Add(47); }
            else if (!is_box_fullB[6] && ai_boxB[7] && !is_box_fullB[8]) { easy_or.Add(46); easy_or.Add(48); }

            if (ai_boxB[0] && !is_box_fullB[3] && (!is_box_fullB[6])) { easy_or.Add(43); easy_or.Add(46); }
            else if (!is_box_fullB[0] && !is_box_fullB[3] && ai_boxB[6]) { easy_or.Add(40); easy_or.Add(43); }
            else if (!is_box_fullB[0] && ai_boxB[3] && !is_box_fullB[6]) { easy_or.Add(40); easy_or.Add(46); }

            // Middle column of table B, cells 41-44-47. The order in which a branch adds its two
            // cells has no effect on the pick.
            if (ai_boxB[1] && !is_box_fullB[4] && (!is_box_fullB[7])) { easy_or.Add(44); easy_or.Add(47); }
            else if (!is_box_fullB[1] && !is_box_fullB[4] && ai_boxB[7]) { easy_or.Add(44); easy_or.Add(41); }
            else if (!is_box_fullB[1] && ai_boxB[4] && !is_box_fullB[7]) { easy_or.Add(47); easy_or.Add(41); }

            // Right column of table B, cells 42-45-48, which ends the extend step.
            if (ai_boxB[2] && !is_box_fullB[5] && (!is_box_fullB[8])) { easy_or.Add(45); easy_or.Add(48); }
            else if (!is_box_fullB[2] && !is_box_fullB[5] && ai_boxB[8]) { easy_or.Add(42); easy_or.Add(45); }
            else if (!is_box_fullB[2] && ai_boxB[5] && !is_box_fullB[8]) { easy_or.Add(42); easy_or.Add(48); }


        }//!forget_extend

        


        // The pick is uniform over list positions, so a cell added by several lines is
        // proportionally likelier. With the computer on A 0 and 2, the player on A 1 and
        // everything else free, the list is 4,8,4,6,3,6,5,8: cells 4, 6 and 8 each get 2/8, and
        // cells 3 and 5 each get 1/8.
        if (easy_or.Count > 0) {
            // Range(0, Count) never returns Count, so the index runs from 0 to Count-1 and stays
            // inside the list.
            return easy_or[UnityEngine.Random.Range(0, easy_or.Count)];
        }

        //if middle is empty we need to take it
       

        if (!is_box_full[4]) {
            // Reached only when there are no extend candidates or the extend step was skipped. A
            // free A center is returned before any other free cell on either table.
            return 4;
        }

        // Table A's free corners are gathered first and its free edges just after, all as equal
        // candidates. The center is not added because it is known to be full at this point.
        if (!is_box_full[0]) { easy_or.Add(0); }
        if (!is_box_full[2]) { easy_or.Add(2); }
        if (!is_box_full[6]) { easy_or.Add(6); }
        if (!is_box_full[8]) { easy_or.Add(8); }

        // Free edges of table A join the same list with the same weight as the corners.
        if (!is_box_full[1]) { easy_or.Add(1); }
        if (!is_box_full[3]) { easy_or.Add(3); }
        if (!is_box_full[5]) { easy_or.Add(5); }
        if (!is_box_full[7]) { easy_or.Add(7); }

        // Checked only after table A's free cells are gathered. When A's center is full and B's is
        // free, the method returns 44 and the collected A cells go unused, so B's center outranks
        // every remaining A cell.
        if (!is_box_fullB[4]) {
            return 44;
        }

        // Free B cells are added as 40 plus the index, next to the A cells already in easy_or. B's
        // center is full at this point and is not added.
        if (!is_box_fullB[0]) { easy_or.Add(40); }
        if (!is_box_fullB[2]) { easy_or.Add(42); }
        if (!is_box_fullB[6]) { easy_or.Add(46); }
        if (!is_box_fullB[8]) { easy_or.Add(48); }

        if (!is_box_fullB[1]) { easy_or.Add(41); }
        if (!is_box_fullB[3]) { easy_or.Add(43); }
        if (!is_box_fullB[5]) { easy_or.Add(45); }
        if (!is_box_fullB[7]) { easy_or.Add(47); }

        // Count is zero only when all 18 cells of both tables are full.
        if(easy_or.Count > 0) {
            // Uniform pick among every free cell left on both tables. For example, with three free
            // A cells and two free B cells, each has chance 1/5.
            return easy_or[UnityEngine.Random.Range(0,easy_or.Count)];
        }


        // 500 lies outside both cell ranges, 0–8 and 40–48, so it cannot be mistaken for a move.
        // It is returned only when both tables are full.
        return 500;

    }//end AIChoice easy
    //------------------------------------------------------------------------MEDIUM-----------------------------------------
	public static int AIChoice_Medium(bool[] is_box_full, bool[] ai_box, bool[] player_box, bool[] is_box_fullB, bool[] ai_boxB, bool[] player_boxB) {
        //there is a 15% chance each group of near win checks will be skipped
        bool forget_win = false;
        // Range(0, 100) yields 0 to 99, and 85 to 99 pass > 84: 15 outcomes of 100, a 15% chance.
        // The completion chain below uses the same tests and return codes as the easy level.
        if(UnityEngine.Random.Range(0, 100) > 84) {
            forget_win = true;
        }
        bool forget_block = false;
        // This flag is also a 15% draw. It gates the blocking of the player's lines. Line
        // extension always runs at this level.
        if (UnityEngine.Random.Range(0, 100) > 84) {
            // The two draws are independent, so both steps are skipped in 0.15 × 0.15 = 2.25% of
            // calls.
            forget_block = true;
        }


        // Extend candidates. They are built with no skip flag, so the extend step runs whenever
        // the completion and block chains do not return first.
        List<int> medium_and = new List<int>();
        // A separate list for the fallback after the center check; unlike the easy level, the
        // extend list is not reused.
        List<int> medium_or = new List<int>();
        //check for near wins
        //table A rows
        if (!forget_win && ai_box[0] && ai_box[1] && is_box_full[2] == false) { return 2; }
        else if (!forget_win && ai_box[0] && is_box_full[1] == false && ai_box[2]) { return 1; }
        else if (!forget_win && is_box_full[0] == false && ai_box[1] && ai_box[2]) { return 0; }

        else if (!forget_win && ai_box[3] && ai_box[4] && is_box_full[5] == false) { return 5; }
        else if (!forget_win && ai_box[3] && is_box_full[4] == false && ai_box[5]) { return 4; }
        else if (!forget_win && is_box_full[3] == false && ai_box[4] && ai_box[5]) { return 3; }

        else if (!forget_win && ai_box[6] && ai_box[7] && is_box_full[8] == false) { return 8; }
        else if (!forget_win && ai_box[6] && is_box_full[7] == false && ai_box[8]) { return 7; }
        else if (!forget_win && is_box_full[6] == false && ai_box[7] && ai_box[8]) { return 6; }

        //table A columns
        else if (!forget_win && ai_box[0] && ai_box[3] && is_box_full[6] == false) { return 6; }
        else if (!forget_win && ai_box[0] && is_box_full[3] == false && ai_box[6]) { return 3; }
        else if (!forget_win && is_box_full[0] == false && ai_box[3] && ai_box[6]) { return 0; }

        else if (!forget_win && ai_box[1] && ai_box[4] && is_box_full[7] == false) { return 7; }
        else if (!forget_win && ai_box[1] && is_box_full[4] == false && ai_box[7]) { return 4; }
        else if (!forget_win && is_box_full[1] == false && ai_box[4] && ai_box[7]) { return 1; }

        else if (!forget_win && ai_box[2] && ai_box[5] && is_box_full[8] == false) { return 8; }
        else if (!forget_win && ai_box[2] && is_box_full[5] == false && ai_box[8]) { return 5; }
        else if (!forget_win && is_box_full[2] == false && ai_box[5] && ai_box[8]) { return 2; }

        //table A diagonals
        else if (!forget_win && ai_box[0] && ai_box[4] && is_box_full[8] == false) { return 8; }
        else if (!forget_win && ai_box[0] && is_box_full[4] == false && ai_box[8]) { return 4; }
        else if (!forget_win && is_box_full[0] == false && ai_box[4] && ai_box[8]) { return 0; }

        else if (!forget_win && ai_box[2] && ai_box[4] && is_box_full[6] == false) { return 6; }
        else if (!forget_win && ai_box[2] && is_box_full[4] == false && ai_box[6]) { return 4; }
        else if (!forget_win && is_box_full[2] == false && ai_box[4] && ai_box[6]) { return 2; }

        //table B rows
        else if (!forget_win && ai_boxB[0] && ai_boxB[1] && is_box_fullB[2] == false) { return 42; }
        else if (!forget_win && ai_boxB[0] && is_box_fullB[1] == false && ai_boxB[2]) { return 41; }
        else if (!forget_win && is_box_fullB[0] == false && ai_boxB[1] && ai_boxB[2]) { return 40; }

        else if (!forget_win && ai_boxB[3] && ai_boxB[4] && is_box_fullB[5] == false) { return 45; }
        else if (!forget_win && ai_boxB[3] && is_box_fullB[4] == false && ai_boxB[5]) { return 44; }
        else if (!forget_win && is_box_fullB[3] == false && ai_boxB[4] && ai_boxB[5]) { return 43; }

        else if (!forget_win && ai_boxB[6] && ai_boxB[7] && is_box_fullB[8] == false) { return 48; }
        else if (!forget_win && ai_boxB[6] && is_box_fullB[7] == false && ai_boxB[8]) { return 47; }
        else if (!forget_win && is_box_fullB[6] == false && ai_boxB[7] && ai_boxB[8]) { return 46; }

        //table B columns
        else if (!forget_win && ai_boxB[0] && ai_boxB[3] && is_box_fullB[6] == false) { return 46; }
        else if (!forget_win && ai_boxB[0] && is_box_fullB[3] == false && ai_boxB[6]) { return 43; }
        else if (!forget_win && is_box_fullB[0] == false && ai_boxB[3] && ai_boxB[6]) { return 40; }

        else if (!forget_win && ai_boxB[1] && ai_boxB[4] && is_box_fullB[7] == false) { return 47; }
        else if (!forget_win && ai_boxB[1] && is_box_fullB[4] == false && ai_boxB[7]) { return 44; }
        else if (!forget_win && is_box_fullB[1] == false && ai_boxB[4] && ai_boxB[7]) { return 41; }

        else if (!forget_win && ai_boxB[2] && ai_boxB[5] && is_box_fullB[8] == false) { return 48; }
        else if (!forget_win && ai_boxB[2] && is_box_fullB[5] == false && ai_boxB[8]) { return 45; }
        else if (!forget_win && is_box_fullB[2] == false && ai_boxB[5] && ai_boxB[8]) { return 42; }

        //table B diagonals
        else if (!forget_win && ai_boxB[0] && ai_boxB[4] && is_box_fullB[8] == false) { return 48; }
        else if (!forget_win && ai_boxB[0] && is_box_fullB[4] == false && ai_boxB[8]) { return 44; }
        else if (!forget_win && is_box_fullB[0] == false && ai_boxB[4] && ai_boxB[8]) { return 40; }

        else if (!forget_win && ai_boxB[2] && ai_boxB[4] && is_box_fullB[6] == false) { return 46; }
        else if (!forget_win && ai_boxB[2] && is_box_fullB[4] == false && ai_boxB[6]) { return 44; }
        else if (!forget_win && is_box_fullB[2] == false && ai_boxB[4] && ai_boxB[6]) { return 42; }

        //table A player near wins
        if (!forget_block && player_box[0] && player_box[1] && is_box_full[2] == false) { return 2; }
        else if (!forget_block && player_box[0] && is_box_full[1] == false && player_box[2]) { return 1; }
        else if (!forget_block && is_box_full[0] == false && player_box[1] && player_box[2]) { return 0; }

        else if (!forget_block && player_box[3] && player_box[4] && is_box_full[5] == false) { return 5; }
        else if (!forget_block && player_box[3] && is_box_full[4] == false && player_box[5]) { return 4; }
        else if (!forget_block && is_box_full[3] == false && player_box[4] && player_box[5]) { return 3; }

        else if (!forget_block && player_box[6] && player_box[7] && is_box_full[8] == false) { return 8; }
        else if (!forget_block && player_box[6] && is_box_full[7] == false && player_box[8]) { return 7; }
        else if (!forget_block && is_box_full[6] == false && player_box[7] && player_box[8]) { return 6; }

        //table A columns
        else if (!forget_block && player_box[0] && player_box[3] && is_box_full[6] == false) { return 6; }
        else if (!forget_block && player_box[0] && is_box_full[3] == false && player_box[6]) { return 3; }
        else if (!forget_block && is_box_full[0] == false && player_box[3] && player_box[6]) { return 0; }

        else if (!forget_block && player_box[1] && player_box[4] && is_box_full[7] == false) { return 7; }
        else if (!forget_block && player_box[1] && is_box_full[4] == false && player_box[7]) { return 4; }
        else if (!forget_block && is_box_full[1] == false && player_box[4] && player_box[7]) { return 1; }

        else if (!forget_block && player_box[2] && player_box[5] && is_box_full[8] == false) { return 8; }
        else if (!forget_block && player_box[2] && is_box_full[5] == false && player_box[8]) { return 5; }
        else if (!forget_block && is_box_full[2] == false && player_box[5] && player_box[8]) { return 2; }

        //table A diagonals
        else if (!forget_block && player_box[0] && player_box[4] && is_box_full[8] == false) { return 8; }
        else if (!forget_block && player_box[0] && is_box_full[4] == false && player_box[8]) { return 4; }
        else if (!forget_block && is_box_full[0] == false && player_box[4] && player_box[8]) { return 0; }

        else if (!forget_block && player_box[2] && player_box[4] && is_box_full[6] == false) { return 6; }
        else if (!forget_block && player_box[2] && is_box_full[4] == false && player_box[6]) { return 4; }
        else if (!forget_block && is_box_full[2] == false && player_box[4] && player_box[6]) { return 2; }

        //table B player near wins
        if (!forget_block && player_boxB[0] && player_boxB[1] && is_box_fullB[2] == false) { return 42; }
        else if (!forget_block && player_boxB[0] && is_box_fullB[1] == false && player_boxB[2]) { return 41; }
        else if (!forget_block && is_box_fullB[0] == false && player_boxB[1] && player_boxB[2]) { return 40; }

        else if (!forget_block && player_boxB[3] && player_boxB[4] && is_box_fullB[5] == false) { return 45; }
        else if (!forget_block && player_boxB[3] && is_box_fullB[4] == false && player_boxB[5]) { return 44; }
        else if (!forget_block && is_box_fullB[3] == false && player_boxB[4] && player_boxB[5]) { return 43; }

        else if (!forget_block && player_boxB[6] && player_boxB[7] && is_box_fullB[8] == false) { return 48; }
        else if (!forget_block && player_boxB[6] && is_box_fullB[7] == false && player_boxB[8]) { return 47; }
        else if (!forget_block && is_box_fullB[6] == false && player_boxB[7] && player_boxB[8]) { return 46; }

        //table B columns
        else if (!forget_block && player_boxB[0] && player_boxB[3] && is_box_fullB[6] == false) { return 46; }
        else if (!forget_block && player_boxB[0] && is_box_fullB[3] == false && player_boxB[6]) { return 43; }
        else if (!forget_block && is_box_fullB[0] == false && player_boxB[3] && player_boxB[6]) { return 40; }

        else if (!forget_block && player_boxB[1] && player_boxB[4] && is_box_fullB[7] == false) { return 47; }
        else if (!forget_block && player_boxB[1] && is_box_fullB[4] == false && player_boxB[7]) { return 44; }
        else if (!forget_block && is_box_fullB[1] == false && player_boxB[4] && player_boxB[7]) { return 41; }

        else if (!forget_block && player_boxB[2] && player_boxB[5] && is_box_fullB[8] == false) { return 48; }
        else if (!forget_block && player_boxB[2] && is_box_fullB[5] == false && player_boxB[8]) { return 45; }
        else if (!forget_block && is_box_fullB[2] == false && player_boxB[5] && player_boxB[8]) { return 42; }

        //table B diagonals
        else if (!forget_block && player_boxB[0] && player_boxB[4] && is_box_fullB[8] == false) { return 48; }
        else if (!forget_block && player_boxB[0] && is_box_fullB[4] == false && player_boxB[8]) { return 44; }
        else if (!forget_block && is_box_fullB[0] == false && player_boxB[4] && player_boxB[8]) { return 40; }

        else if (!forget_block && player_boxB[2] && player_boxB[4] && is_box_fullB[6] == false) { return 46; }
        else if (!forget_block && player_boxB[2] && is_box_fullB[4] == false && player_boxB[6]) { return 44; }
        else if (!forget_block && is_box_fullB[2] == false && player_boxB[4] && player_boxB[6]) { return 42; }


        //ai self corners
        if (ai_box[0] && !is_box_full[4] && (!is_box_full[8])) { medium_and.Add(4); medium_and.Add(8); }
        else if (!is_box_full[0] && !is_box_full[4] && ai_box[8]) { medium_and.Add(0); medium_and.Add(4); }
        else if (!is_box_full[0] && ai_box[4] && !is_box_full[8]) { medium_and.Add(0); medium_and.Add(8); }

        // Top row 0-1-2. One computer mark with two free cells adds those two cells, and the
        // else-if chain lets at most one branch add per group.
        if (ai_box[0] && !is_box_full[1] && (!is_box_full[2])) { medium_and.Add(1); medium_and.Add(2); }
        else if (!is_box_full[0] && !is_box_full[1] && ai_box[2]) { medium_and.Add(0); medium_and.Add(1); }
        else if (!is_box_full[0] && ai_box[1] && !is_box_full[2]) { medium_and.Add(0); medium_and.Add(2); }

        // Anti-diagonal 2-4-6. Like the 0-4-8 group, it adds the center 4 whenever the computer
        // holds one end and the other end and the center are free.
        if (ai_box[2] && !is_box_full[4] && (!is_box_full[6])) { medium_and.Add(4); medium_and.Add(6); }
        else if (!is_box_full[2] && !is_box_full[4] && ai_box[6]) { medium_and.Add(2); medium_and.Add(4); }
        else if (!is_box_full[2] && ai_box[4] && !is_box_full[6]) { medium_and.Add(2); medium_and.Add(6); }

        // Middle row 3-4-5. The center can be added by up to four groups: both diagonals, this row
        // and the middle column. With several lone computer marks around it, 4 therefore tends to
        // carry the most weight in the pick.
        if (ai_box[3] && !is_box_full[4] && (!is_box_full[5])) { medium_and.Add(4); medium_and.Add(5); }
        else if (!is_box_full[3] && !is_box_full[4] && ai_box[5]) { medium_and.Add(3); medium_and.Add(4); }
        else if (!is_box_full[3] && ai_box[4] && !is_box_full[5]) { medium_and.Add(3); medium_and.Add(5); }

        // Bottom row 6-7-8. Additions run 8 then 7, which does not change the uniform pick.
        if (ai_box[6] && !is_box_full[7] && (!is_box_full[8])) { medium_and.Add(8); medium_and.Add(7); }
        else if (!is_box_full[6] && !is_box_full[7] && ai_box[8]) { medium_and.Add(6); medium_and.Add(7); }
        else if (!is_box_full[6] && ai_box[7] && !is_box_full[8]) { medium_and.Add(6); medium_and.Add(8); }

        // Left column 0-3-6. A line containing any player mark adds nothing, since the player's
        // cell is full and every branch needs two free cells.
        if (ai_box[0] && !is_box_full[3] && (!is_box_full[6])) { medium_and.Add(3); medium_and.Add(6); }
        else if (!is_box_full[0] && !is_box_full[3] && ai_box[6]) { medium_and.Add(0); medium_and.Add(3); }
        else if (!is_box_full[0] && ai_box[3] && !is_box_full[6]) { medium_and.Add(0); medium_and.Add(6); }

        // Middle column 1-4-7. A mark at 7 adds 4 and 1, and a mark at 4 adds 7 and 1.
        if (ai_box[1] && !is_box_full[4] && (!is_box_full[7])) { medium_and.Add(4); medium_and.Add(7); }
        else if (!is_box_full[1] && !is_box_full[4] && ai_box[7]) { medium_and.Add(4); medium_and.Add(1); }
        else if (!is_box_full[1] && ai_box[4] && !is_box_full[7]) { medium_and.Add(7); medium_and.Add(1); }

        // Right column 2-5-8, the last table A group.
        if (ai_box[2] && !is_box_full[5] && (!is_box_full[8])) { medium_and.Add(5); medium_and.Add(8); }
        else if (!is_box_full[2] && !is_box_full[5] && ai_box[8]) { medium_and.Add(2); medium_and.Add(5); }
        else if (!is_box_full[2] && ai_box[5] && !is_box_full[8]) { medium_and.Add(2); medium_and.Add(8); }


        //ai B self corner
        if (ai_boxB[0] && !is_box_fullB[4] && (!is_box_fullB[8])) { medium_and.Add(44); medium_and.Add(48); }
        else if (!is_box_fullB[0] && !is_box_fullB[4] && ai_boxB[8]) { medium_and.Add(40); medium_and.Add(44); }
        else if (!is_box_fullB[0] && ai_boxB[4] && !is_box_fullB[8]) { medium_and.Add(40); medium_and.Add(48); }

        // The table B groups mirror table A's, reading the B arrays and adding 40 plus the index.
        // This top-row group adds 41 and 42 for a lone computer mark on B 0.
        if (ai_boxB[0] && !is_box_fullB[1] && (!is_box_fullB[2])) { medium_and.Add(41); medium_and.Add(42); }
        else if (!is_box_fullB[0] && !is_box_fullB[1] && ai_boxB[2]) { medium_and.Add(40); medium_and.Add(41); }
        else if (!is_box_fullB[0] && ai_boxB[1] && !is_box_fullB[2]) { medium_and.Add(40); medium_and.Add(42); }

        if (ai_boxB[2] && !is_box_fullB[4] && (!is_box_fullB[6])) { medium_and.Add(44); medium_and.Add(46); }
        else if (!is_box_fullB[2] && !is_box_fullB[4] && ai_boxB[6]) { medium_and.Add(42); medium_and.Add(44); }
        else if (!is_box_fullB[2] && ai_boxB[4] && !is_box_fullB[6]) { medium_and.Add(42); medium_and.Add(46); }

        if (ai_boxB[3] && !is_box_fullB[4] && (!is_box_fullB[5])) { medium_and.Add(44); medium_and.Add(45); }
        else if (!is_box_fullB[3] && !is_box_fullB[4] && ai_boxB[5]) { medium_and.Add(43); medium_and.Add(44); }
        else if (!is_box_fullB[3] && ai_boxB[4] && !is_box_fullB[5]) { medium_and.Add(43); medium_and.Add(45); }

        // Bottom row of table B, cells 46-47-48.
        if (ai_boxB[6] && !is_box_fullB[7] && (!is_box_fullB[8])) { medium_and.Add(48); medium_and.Add(47); }
        else if (!is_box_fullB[6] && !is_box_fullB[7] && ai_boxB[8]) { medium_and.Add(46); medium_and.Add(47); }
        else if (!is_box_fullB[6] && ai_boxB[7] && !is_box_fullB[8]) { medium_and.Add(46); medium_and.Add(48); }

        if (ai_boxB[0] && !is_box_fullB[3] && (!is_box_fullB[6])) { medium_and.Add(43); medium_and.Add(46); }
        else if (!is_box_fullB[0] && !is_box_fullB[3] && ai_boxB[6]) { medium_and.Add(40); medium_and.Add(43); }
        else if (!is_box_fullB[0] && ai_boxB[3] && !is_box_fullB[6]) { medium_and.Add(40); medium_and.Add(46); }

        if (ai_boxB[1] && !is_box_fullB[4] && (!is_box_fullB[7])) { medium_and.Add(44); medium_and.Add(47); }
        else if (!is_box_fullB[1] && !is_box_fullB[4] && ai_boxB[7]) { medium_and.Add(44); medium_and.Add(41); }
        else if (!is_box_fullB[1] && ai_boxB[4] && !is_box_fullB[7]) { medium_and.Add(47); medium_and.Add(41); }

        // Right column of table B. After this group, medium_and holds candidates from both tables
        // together.
        if (ai_boxB[2] && !is_box_fullB[5] && (!is_box_fullB[8])) { medium_and.Add(45); medium_and.Add(48); }
        else if (!is_box_fullB[2] && !is_box_fullB[5] && ai_boxB[8]) { medium_and.Add(42); medium_and.Add(45); }
        else if (!is_box_fullB[2] && ai_boxB[5] && !is_box_fullB[8]) { medium_and.Add(42); medium_and.Add(48); }



        //send randomly selected choice
        if (medium_and.Count > 0) {
            // Uniform pick across both tables' candidates; a cell listed by several lines is
            // proportionally likelier.
            return medium_and[UnityEngine.Random.Range(0, medium_and.Count)];
        }

      

        //if middle is empty we need to take it
        if (!is_box_full[4]) {
            // Once no extend candidate exists, table A's center is taken before any other free
            // cell, including B's center.
            return 4;
        }

        // Free corners of table A. The center is full here and is not considered.
        if (!is_box_full[0]) { medium_or.Add(0); }
        if (!is_box_full[2]) { medium_or.Add(2); }
        if (!is_box_full[6]) { medium_or.Add(6); }
        if (!is_box_full[8]) { medium_or.Add(8); }

        // Free edges of table A, weighted equally with the corners.
        if (!is_box_full[1]) { medium_or.Add(1); }
        if (!is_box_full[3]) { medium_or.Add(3); }
        if (!is_box_full[5]) { medium_or.Add(5); }
        if (!is_box_full[7]) { medium_or.Add(7); }

        // B's center is checked after A's free cells are gathered, so it outranks them. With A's
        // center full and B's free, 44 is returned even if A still has free corners.
        if (!is_box_fullB[4]) {
            return 44;
        }

        // Free B cells enter the same list as 40 plus the index.
        if (!is_box_fullB[0]) { medium_or.Add(40); }
        if (!is_box_fullB[2]) { medium_or.Add(42); }
        if (!is_box_fullB[6]) { medium_or.Add(46); }
        if (!is_box_fullB[8]) { medium_or.Add(48); }

        if (!is_box_fullB[1]) { medium_or.Add(41); }
        if (!is_box_fullB[3]) { medium_or.Add(43); }
        if (!is_box_fullB[5]) { medium_or.Add(45); }
        if (!is_box_fullB[7]) { medium_or.Add(47); }

        // The list is empty only when all 18 cells are full.
        if (medium_or.Count > 0) {
            // Uniform over every free cell of both tables.
            return medium_or[UnityEngine.Random.Range(0, medium_or.Count)];
        }


        // 500 means there is no free cell on either table; it lies outside 0–8 and 40–48.
        return 500;

    }//end AIChoice Medium

	/// <summary>
	/// Hard level. It uses the same ladder with no random skips, so a completion or a block is
	/// returned whenever one exists. Randomness remains only in picking among extend candidates and
	/// among fallback cells. Each array needs at least nine entries and is only read.
	/// </summary>
	public static int AIChoice_Hard(bool[] is_box_full, bool[] ai_box, bool[] player_box, bool[] is_box_fullB, bool[] ai_boxB, bool[] player_boxB) {
        // hard_and collects extend candidates for both tables; hard_or is the separate fallback
        // list.
        List<int> hard_and = new List<int>();
        // The completion chain runs unconditionally, with table A lines before table B lines, and
        // its first match returns. With a completion open at A 2 on the top row and another at B
        // 45 on the middle row, the result is 2.
        List<int> hard_or = new List<int>();
        //check for near wins
        //table A rows
        if (ai_box[0] && ai_box[1] && is_box_full[2] == false) { return 2; }
        else if (ai_box[0] && is_box_full[1] == false && ai_box[2]) { return 1; }
        else if (is_box_full[0] == false && ai_box[1] && ai_box[2]) { return 0; }

        else if (ai_box[3] && ai_box[4] && is_box_full[5] == false) { return 5; }
        else if (ai_box[3] && is_box_full[4] == false && ai_box[5]) { return 4; }
        else if (is_box_full[3] == false && ai_box[4] && ai_box[5]) { return 3; }

        else if (ai_box[6] && ai_box[7] && is_box_full[8] == false) { return 8; }
        else if (ai_box[6] && is_box_full[7] == false && ai_box[8]) { return 7; }
        else if (is_box_full[6] == false && ai_box[7] && ai_box[8]) { return 6; }

        //table A columns
        else if (ai_box[0] && ai_box[3] && is_box_full[6] == false) { return 6; }
        else if (ai_box[0] && is_box_full[3] == false && ai_box[6]) { return 3; }
        else if (is_box_full[0] == false && ai_box[3] && ai_box[6]) { return 0; }

        else if (ai_box[1] && ai_box[4] && is_box_full[7] == false) { return 7; }
        else if (ai_box[1] && is_box_full[4] == false && ai_box[7]) { return 4; }
        else if (is_box_full[1] == false && ai_box[4] && ai_box[7]) { return 1; }

        else if (ai_box[2] && ai_box[5] && is_box_full[8] == false) { return 8; }
        else if (ai_box[2] && is_box_full[5] == false && ai_box[8]) { return 5; }
        else if (is_box_full[2] == false && ai_box[5] && ai_box[8]) { return 2; }

        //table A diagonals
        else if (ai_box[0] && ai_box[4] && is_box_full[8] == false) { return 8; }
        else if (ai_box[0] && is_box_full[4] == false && ai_box[8]) { return 4; }
        else if (is_box_full[0] == false && ai_box[4] && ai_box[8]) { return 0; }

        else if (ai_box[2] && ai_box[4] && is_box_full[6] == false) { return 6; }
        else if (ai_box[2] && is_box_full[4] == false && ai_box[6]) { return 4; }
        else if (is_box_full[2] == false && ai_box[4] && ai_box[6]) { return 2; }

        //table B rows
        else if (ai_boxB[0] && ai_boxB[1] && is_box_fullB[2] == false) { return 42; }
        else if (ai_boxB[0] && is_box_fullB[1] == false && ai_boxB[2]) { return 41; }
        else if (is_box_fullB[0] == false && ai_boxB[1] && ai_boxB[2]) { return 40; }

        else if (ai_boxB[3] && ai_boxB[4] && is_box_fullB[5] == false) { return 45; }
        else if (ai_boxB[3] && is_box_fullB[4] == false && ai_boxB[5]) { return 44; }
        else if (is_box_fullB[3] == false && ai_boxB[4] && ai_boxB[5]) { return 43; }

        else if (ai_boxB[6] && ai_boxB[7] && is_box_fullB[8] == false) { return 48; }
        else if (ai_boxB[6] && is_box_fullB[7] == false && ai_boxB[8]) { return 47; }
        else if (is_box_fullB[6] == false && ai_boxB[7] && ai_boxB[8]) { return 46; }

        //table B columns
        else if (ai_boxB[0] && ai_boxB[3] && is_box_fullB[6] == false) { return 46; }
        else if (ai_boxB[0] && is_box_fullB[3] == false && ai_boxB[6]) { return 43; }
        else if (is_box_fullB[0] == false && ai_boxB[3] && ai_boxB[6]) { return 40; }

        else if (ai_boxB[1] && ai_boxB[4] && is_box_fullB[7] == false) { return 47; }
        else if (ai_boxB[1] && is_box_fullB[4] == false && ai_boxB[7]) { return 44; }
        else if (is_box_fullB[1] == false && ai_boxB[4] && ai_boxB[7]) { return 41; }

        else if (ai_boxB[2] && ai_boxB[5] && is_box_fullB[8] == false) { return 48; }
        else if (ai_boxB[2] && is_box_fullB[5] == false && ai_boxB[8]) { return 45; }
        else if (is_box_fullB[2] == false && ai_boxB[5] && ai_boxB[8]) { return 42; }

        //table B diagonals
        else if (ai_boxB[0] && ai_boxB[4] && is_box_fullB[8] == false) { return 48; }
        else if (ai_boxB[0] && is_box_fullB[4] == false && ai_boxB[8]) { return 44; }
        else if (is_box_fullB[0] == false && ai_boxB[4] && ai_boxB[8]) { return 40; }

        else if (ai_boxB[2] && ai_boxB[4] && is_box_fullB[6] == false) { return 46; }
        else if (ai_boxB[2] && is_box_fullB[4] == false && ai_boxB[6]) { return 44; }
        else if (is_box_fullB[2] == false && ai_boxB[4] && ai_boxB[6]) { return 42; }




        //table A player near wins
        if (player_box[0] && player_box[1] && is_box_full[2] == false) { return 2; }
        else if (player_box[0] && is_box_full[1] == false && player_box[2]) { return 1; }
        else if (is_box_full[0] == false && player_box[1] && player_box[2]) { return 0; }

        else if (player_box[3] && player_box[4] && is_box_full[5] == false) { return 5; }
        else if (player_box[3] && is_box_full[4] == false && player_box[5]) { return 4; }
        else if (is_box_full[3] == false && player_box[4] && player_box[5]) { return 3; }

        else if (player_box[6] && player_box[7] && is_box_full[8] == false) { return 8; }
        else if (player_box[6] && is_box_full[7] == false && player_box[8]) { return 7; }
        else if (is_box_full[6] == false && player_box[7] && player_box[8]) { return 6; }

        //table A columns
        else if (player_box[0] && player_box[3] && is_box_full[6] == false) { return 6; }
        else if (player_box[0] && is_box_full[3] == false && player_box[6]) { return 3; }
        else if (is_box_full[0] == false && player_box[3] && player_box[6]) { return 0; }

        else if (player_box[1] && player_box[4] && is_box_full[7] == false) { return 7; }
        else if (player_box[1] && is_box_full[4] == false && player_box[7]) { return 4; }
        else if (is_box_full[1] == false && player_box[4] && player_box[7]) { return 1; }

        else if (player_box[2] && player_box[5] && is_box_full[8] == false) { return 8; }
        else if (player_box[2] && is_box_full[5] == false && player_box[8]) { return 5; }
        else if (is_box_full[2] == false && player_box[5] && player_box[8]) { return 2; }

        //table A diagonals
        else if (player_box[0] && player_box[4] && is_box_full[8] == false) { return 8; }
        else if (player_box[0] && is_box_full[4] == false && player_box[8]) { return 4; }
        else if (is_box_full[0] == false && player_box[4] && player_box[8]) { return 0; }

        else if (player_box[2] && player_box[4] && is_box_full[6] == false) { return 6; }
        else if (player_box[2] && is_box_full[4] == false && player_box[6]) { return 4; }
        else if (is_box_full[2] == false && player_box[4] && player_box[6]) { return 2; }

        //table B player near wins
        if (player_boxB[0] && player_boxB[1] && is_box_fullB[2] == false) { return 42; }
        else if (player_boxB[0] && is_box_fullB[1] == false && player_boxB[2]) { return 41; }
        else if (is_box_fullB[0] == false && player_boxB[1] && player_boxB[2]) { return 40; }

        else if (player_boxB[3] && player_boxB[4] && is_box_fullB[5] == false) { return 45; }
        else if (player_boxB[3] && is_box_fullB[4] == false && player_boxB[5]) { return 44; }
        else if (is_box_fullB[3] == false && player_boxB[4] && player_boxB[5]) { return 43; }

        else if (player_boxB[6] && player_boxB[7] && is_box_fullB[8] == false) { return 48; }
        else if (player_boxB[6] && is_box_fullB[7] == false && player_boxB[8]) { return 47; }
        else if (is_box_fullB[6] == false && player_boxB[7] && player_boxB[8]) { return 46; }

        //table B columns
        else if (player_boxB[0] && player_boxB[3] && is_box_fullB[6] == false) { return 46; }
        else if (player_boxB[0] && is_box_fullB[3] == false && player_boxB[6]) { return 43; }
        else if (is_box_fullB[0] == false && player_boxB[3] && player_boxB[6]) { return 40; }

        else if (player_boxB[1] && player_boxB[4] && is_box_fullB[7] == false) { return 47; }
        else if (player_boxB[1] && is_box_fullB[4] == false && player_boxB[7]) { return 44; }
        else if (is_box_fullB[1] == false && player_boxB[4] && player_boxB[7]) { return 41; }

        else if (player_boxB[2] && player_boxB[5] && is_box_fullB[8] == false) { return 48; }
        else if (player_boxB[2] && is_box_fullB[5] == false && player_boxB[8]) { return 45; }
        else if (is_box_fullB[2] == false && player_boxB[5] && player_boxB[8]) { return 42; }

        //table B diagonals
        else if (player_boxB[0] && player_boxB[4] && is_box_fullB[8] == false) { return 48; }
        else if (player_boxB[0] && is_box_fullB[4] == false && player_boxB[8]) { return 44; }
        else if (is_box_fullB[0] == false && player_boxB[4] && player_boxB[8]) { return 40; }

        else if (player_boxB[2] && player_boxB[4] && is_box_fullB[6] == false) { return 46; }
        else if (player_boxB[2] && is_box_fullB[4] == false && player_boxB[6]) { return 44; }
        else if (is_box_fullB[2] == false && player_boxB[4] && player_boxB[6]) { return 42; }


        //ai self corners
        if (ai_box[0] && !is_box_full[4] && (!is_box_full[8])) { hard_and.Add(4); hard_and.Add(8); }
        else if (!is_box_full[0] && !is_box_full[4] && ai_box[8]) { hard_and.Add(0); hard_and.Add(4); }
        else if (!is_box_full[0] && ai_box[4] && !is_box_full[8]) { hard_and.Add(0); hard_and.Add(8); }

        // Top row 0-1-2. The extend step is reached only when neither table has a line with two
        // computer marks and a free third cell, or a line with two player marks and a free third
        // cell.
        if (ai_box[0] && !is_box_full[1] && (!is_box_full[2])) { hard_and.Add(1); hard_and.Add(2); }
        else if (!is_box_full[0] && !is_box_full[1] && ai_box[2]) { hard_and.Add(0); hard_and.Add(1); }
        else if (!is_box_full[0] && ai_box[1] && !is_box_full[2]) { hard_and.Add(0); hard_and.Add(2); }

        // Anti-diagonal 2-4-6. Each group adds at most one pair, because its branches form an
        // else-if chain.
        if (ai_box[2] && !is_box_full[4] && (!is_box_full[6])) { hard_and.Add(4); hard_and.Add(6); }
        else if (!is_box_full[2] && !is_box_full[4] && ai_box[6]) { hard_and.Add(2); hard_and.Add(4); }
        else if (!is_box_full[2] && ai_box[4] && !is_box_full[6]) { hard_and.Add(2); hard_and.Add(6); }

        // Middle row 3-4-5. A mark at 3 adds 4 and 5, a mark at 5 adds 3 and 4, and a mark at 4
        // adds 3 and 5.
        if (ai_box[3] && !is_box_full[4] && (!is_box_full[5])) { hard_and.Add(4); hard_and.Add(5); }
        else if (!is_box_full[3] && !is_box_full[4] && ai_box[5]) { hard_and.Add(3); hard_and.Add(4); }
        else if (!is_box_full[3] && ai_box[4] && !is_box_full[5]) { hard_and.Add(3); hard_and.Add(5); }

        // Bottom row 6-7-8.
        if (ai_box[6] && !is_box_full[7] && (!is_box_full[8])) { hard_and.Add(8); hard_and.Add(7); }
        else if (!is_box_full[6] && !is_box_full[7] && ai_box[8]) { hard_and.Add(6); hard_and.Add(7); }
        else if (!is_box_full[6] && ai_box[7] && !is_box_full[8]) { hard_and.Add(6); hard_and.Add(8); }

        // Left column 0-3-6. A player mark anywhere on the line keeps the group from adding.
        if (ai_box[0] && !is_box_full[3] && (!is_box_full[6])) { hard_and.Add(3); hard_and.Add(6); }
        else if (!is_box_full[0] && !is_box_full[3] && ai_box[6]) { hard_and.Add(0); hard_and.Add(3); }
        else if (!is_box_full[0] && ai_box[3] && !is_box_full[6]) { hard_and.Add(0); hard_and.Add(6); }

        // Middle column 1-4-7. A mark at 7 adds 4 and 1, and a mark at 4 adds 7 and 1.
        if (ai_box[1] && !is_box_full[4] && (!is_box_full[7])) { hard_and.Add(4); hard_and.Add(7); }
        else if (!is_box_full[1] && !is_box_full[4] && ai_box[7]) { hard_and.Add(4); hard_and.Add(1); }
        else if (!is_box_full[1] && ai_box[4] && !is_box_full[7]) { hard_and.Add(7); hard_and.Add(1); }

        // Right column 2-5-8, the last table A group. Cells shared by several qualifying lines are
        // added once per line.
        if (ai_box[2] && !is_box_full[5] && (!is_box_full[8])) { hard_and.Add(5); hard_and.Add(8); }
        else if (!is_box_full[2] && !is_box_full[5] && ai_box[8]) { hard_and.Add(2); hard_and.Add(5); }
        else if (!is_box_full[2] && ai_box[5] && !is_box_full[8]) { hard_and.Add(2); hard_and.Add(8); }


        //ai B self corner
      
        if (ai_boxB[0] && !is_box_fullB[4] && (!is_box_fullB[8])) { hard_and.Add(44); hard_and.Add(48); }
        else if (!is_box_fullB[0] && !is_box_fullB[4] && ai_boxB[8]) { hard_and.Add(40); hard_and.Add(44); }
        else if (!is_box_fullB[0] && ai_boxB[4] && !is_box_fullB[8]) { hard_and.Add(40); hard_and.Add(48); }

        // Table B groups map cell i to 40 + i; this is the top row, 40-41-42.
        if (ai_boxB[0] && !is_box_fullB[1] && (!is_box_fullB[2])) { hard_and.Add(41); hard_and.Add(42); }
        else if (!is_box_fullB[0] && !is_box_fullB[1] && ai_boxB[2]) { hard_and.Add(40); hard_and.Add(41); }
        else if (!is_box_fullB[0] && ai_boxB[1] && !is_box_fullB[2]) { hard_and.Add(40); hard_and.Add(42); }

        if (ai_boxB[2] && !is_box_fullB[4] && (!is_box_fullB[6])) { hard_and.Add(44); hard_and.Add(46); }
        else if (!is_box_fullB[2] && !is_box_fullB[4] && ai_boxB[6]) { hard_and.Add(42); hard_and.Add(44); }
        else if (!is_box_fullB[2] && ai_boxB[4] && !is_box_fullB[6]) { hard_and.Add(42); hard_and.Add(46); }

        if (ai_boxB[3] && !is_box_fullB[4] && (!is_box_fullB[5])) { hard_and.Add(44); hard_and.Add(45); }
        else if (!is_box_fullB[3] && !is_box_fullB[4] && ai_boxB[5]) { hard_and.Add(43); hard_and.Add(44); }
        else if (!is_box_fullB[3] && ai_boxB[4] && !is_box_fullB[5]) { hard_and.Add(43); hard_and.Add(45); }

        // Bottom row of table B, cells 46-47-48.
        if (ai_boxB[6] && !is_box_fullB[7] && (!is_box_fullB[8])) { hard_and.Add(48); hard_and.Add(47); }
        else if (!is_box_fullB[6] && !is_box_fullB[7] && ai_boxB[8]) { hard_and.Add(46); hard_and.Add(47); }
        else if (!is_box_fullB[6] && ai_boxB[7] && !is_box_fullB[8]) { hard_and.Add(46); hard_and.Add(48); }

        if (ai_boxB[0] && !is_box_fullB[3] && (!is_box_fullB[6])) { hard_and.Add(43); hard_and.Add(46); }
        else if (!is_box_fullB[0] && !is_box_fullB[3] && ai_boxB[6]) { hard_and.Add(40); hard_and.Add(43); }
        else if (!is_box_fullB[0] && ai_boxB[3] && !is_box_fullB[6]) { hard_and.Add(40); hard_and.Add(46); }

        // Middle column of table B, cells 41-44-47.
        if (ai_boxB[1] && !is_box_fullB[4] && (!is_box_fullB[7])) { hard_and.Add(44); hard_and.Add(47); }
        else if (!is_box_fullB[1] && !is_box_fullB[4] && ai_boxB[7]) { hard_and.Add(44); hard_and.Add(41); }
        else if (!is_box_fullB[1] && ai_boxB[4] && !is_box_fullB[7]) { hard_and.Add(47); hard_and.Add(41); }

        // Right column of table B, cells 42-45-48, the last extend group.
        if (ai_boxB[2] && !is_box_fullB[5] && (!is_box_fullB[8])) { hard_and.Add(45); hard_and.Add(48); }
        else if (!is_box_fullB[2] && !is_box_fullB[5] && ai_boxB[8]) { hard_and.Add(42); hard_and.Add(45); }
        else if (!is_box_fullB[2] && ai_boxB[5] && !is_box_fullB[8]) { hard_and.Add(42); hard_and.Add(48); }


        



        // Any candidate returns here, so the center rules below apply only when no line on either
        // table holds a lone computer mark with two free cells.
        if (hard_and.Count > 0) {
            // Uniform over list positions, so duplicated cells are proportionally likelier.
            return hard_and[UnityEngine.Random.Range(0, hard_and.Count)];
        }

        //if middle is empty we need to take it
        if (!is_box_full[4]) {
            // A free A center wins over every other fallback cell, including B's center.
            return 4;
        }

        // Free corners of table A; the center is full here.
        if (!is_box_full[0]) { hard_or.Add(0); }
        if (!is_box_full[2]) { hard_or.Add(2); }
        if (!is_box_full[6]) { hard_or.Add(6); }
        if (!is_box_full[8]) { hard_or.Add(8); }

        // Free edges of table A, with the same weight as the corners.
        if (!is_box_full[1]) { hard_or.Add(1); }
        if (!is_box_full[3]) { hard_or.Add(3); }
        if (!is_box_full[5]) { hard_or.Add(5); }
        if (!is_box_full[7]) { hard_or.Add(7); }

        // B's center is tested after A's free cells are gathered, so when it is free it is
        // returned and the gathered A cells go unused.
        if (!is_box_fullB[4]) {
            return 44;
        }

        // Free B cells are added as 40 plus the index.
        if (!is_box_fullB[0]) { hard_or.Add(40); }
        if (!is_box_fullB[2]) { hard_or.Add(42); }
        if (!is_box_fullB[6]) { hard_or.Add(46); }
        if (!is_box_fullB[8]) { hard_or.Add(48); }

        // Free B edges; B's center is full at this point and is not added.
        if (!is_box_fullB[1]) { hard_or.Add(41); }
        if (!is_box_fullB[3]) { hard_or.Add(43); }
        if (!is_box_fullB[5]) { hard_or.Add(45); }
        if (!is_box_fullB[7]) { hard_or.Add(47); }

        // Empty only when every cell of both tables is full.
        if (hard_or.Count > 0) {
            // Uniform pick among every free cell of both tables.
            return hard_or[UnityEngine.Random.Range(0, hard_or.Count)];
        }

        // 500 means no free cell on either table; it lies outside both cell ranges.
        return 500;

    }//end AIChoice hard


    /// <summary>
    /// Empty per-frame callback: the component does no work each frame, and move logic runs only
    /// when the static methods are called.
    /// </summary>
    void Update() {
	
	}
}
//end class Twins
