/*
 * Plays tic-tac-toe rounds against a computer opponent on nine cells found by the names "Box 0" to
 * "Box 8", with three randomly drawn abilities that either side can spend to change the board. The
 * board lives in three parallel bool arrays plus the fullBoxNo count, and each ability function
 * keeps them in step with the cell textures. ButtonClick routes each sender name to a placed move,
 * an armed ability or a menu action, while Update runs the AI and the next round after two-second
 * delays. Each placed move first snapshots the board into recaller, and gameOver tallies rounds
 * until one side has three or round 5 ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class boomController : MonoBehaviour
{
	/// <summary>
	/// Clips are assigned outside this code; wrong is played when an armed ability is aimed at an
	/// unsuitable cell, and blockingSound goes with most board-wide abilities.
	/// </summary>
	public AudioClip xSound;
	public AudioClip oSound;
	public AudioClip buttonSound;
	public AudioClip switchSound;
	public AudioClip boomSound;
	/// <summary>
	/// Because this field is named transform, inside this class the name means this AudioClip and
	/// hides the inherited Component.transform, so cell positions are read through
	/// GameObject.Find(...).transform instead.
	/// </summary>
	public AudioClip transform;
	public AudioClip wrong;
	public AudioClip blockingSound;

	/// <summary>
	/// Update starts the AI's action only while this is true, and only inside the time_delay
	/// window.
	/// </summary>
	private bool is_AI_turn = false;
	/// <summary>
	/// Parallel boards indexed by cell number: is_box_full marks any occupied cell, and player_box
	/// and ai_box say whose piece it is. A cell that is full with neither owner flag is a block,
	/// which no one can play on.
	/// </summary>
	private bool[] is_box_full = new bool[9];
	private bool[] player_box = new bool[9];
	private bool[] ai_box = new bool[9];
	private bool is_player_turn = true;
	/// <summary>
	/// Flipped by each ResetBoard. The side moving first always uses the o texture: in round 1 the
	/// player moves first as o, in round 2 the AI moves first as o and the player becomes x.
	/// </summary>
	private bool is_player_first = true;
	/// <summary>
	/// Resource paths of the two marks, set in Start; player_tex and ai_tex each hold one of them
	/// and are compared with them to pick the move sound and the highlight image.
	/// </summary>
	private string tex_x;
	private string tex_o;
	private string player_tex;
	private string ai_tex;
	/// <summary>
	/// Count of true entries in is_box_full; functions that fill or empty cells adjust or recount
	/// it, and Update treats 9 as a full board.
	/// </summary>
	private int fullBoxNo = 0;
	/// <summary>
	/// Time.time when the AI's turn began; Update acts for the AI while Time.time is 2 to 3 seconds
	/// later, so a value set at 10.0 makes the AI act on the first frame from 12.0.
	/// </summary>
	private float time_delay = 0f;
	/// <summary>
	/// Same two-to-three-second window, started by gameOver, before ResetBoard clears the board for
	/// the next round.
	/// </summary>
	private float reset_delay = 0f;
	private bool resetting = false;
	/// <summary>
	/// Set by checkWinner and read by gameOver to credit the round; ResetBoard clears both.
	/// </summary>
	private bool player_won = false;
	private bool ai_won = false;
	/// <summary>
	/// Round number starting at 1, raised in ResetBoard and shown as "Round n"; gameOver ends the
	/// match at round 5.
	/// </summary>
	private int gameCounter = 1;
	/// <summary>
	/// Rounds won: index 0 is the player, index 1 the CPU; created in Start.
	/// </summary>
	private int[] score;
	/// <summary>
	/// Receives the three winning cell indices from AIScript.checkWin, which checkWinner then
	/// highlights.
	/// </summary>
	private int[] winners = new int[3];
	private int ai_difficulty = 0;
	/// <summary>
	/// Which of the six help images the info object shows, cycling 0 to 5 and back to 0.
	/// </summary>
	private int helpTexture = 0;
	/// <summary>
	/// Armed-ability flags: ButtonClick sets one when the player flips a switch for an ability that
	/// needs a target, and the next Box click consumes and clears it.
	/// </summary>
	private bool boomedToDeath = false;
	private bool defect = false;
	private bool cement = false;
	private bool dismiss = false;
	private bool bigBoom = false;
	/// <summary>
	/// True while the player has flipped a switch and the ability has not resolved; it blocks the
	/// other switches and sends the next Box click to the ability branch instead of playerTurn.
	/// Untargeted abilities clear it themselves when they pass the turn.
	/// </summary>
	private bool is_using_ability = false;
	/// <summary>
	/// The three arrays are read with the same index, so entry i gives an ability's dispatch key,
	/// its label and its icon path; they must keep the same length and order. AIAbility and
	/// ButtonClick dispatch by comparing against these key strings.
	/// </summary>
	private string[] abilityTable = new string[] { "boomedToDeath", "defect", "cement", "TTB", "dismiss", "bigBoom", "corners", "mutiny", "limbo", "chaos", "recall" };
	private string[] abilityProperNames = new string[] { "Boomed To Death", "Just Defected", "Cement all the way", "Tic Tac Boom", "Dismissed", "Da Boom Da Big", "Corners Out", "Mutiny", "Limbo", "Chaos", "Total Recall" };
	private string[] abilityImageTable = new string[] { "abilities/Boomed to death", "abilities/Just Defected", "abilities/Cement All the way", "abilities/Tic tac boom", "abilities/Row Dismissed", "abilities/Da boom Da big", "abilities/Corners out", "abilities/Mutiny", "abilities/Limbo", "abilities/chaos", "abilities/Total recall" };
	/// <summary>
	/// Indices into the ability tables for the three switches; the player and the AI both spend
	/// from this same set.
	/// </summary>
	private int ability1 = 0;
	private int ability2 = 0;
	private int ability3 = 0;
	/// <summary>
	/// Set when either side spends a switch; once all three are true, Update draws a fresh set
	/// through ResetAbilities.
	/// </summary>
	private bool ability1_used = false;
	private bool ability2_used = false;
	private bool ability3_used = false;
	/// <summary>
	/// One board snapshot holding its own copies of the three flag arrays.
	/// </summary>
	private class timeSave{
		public bool[] is_box_full;
		public bool[] player_box;
		public bool[] ai_box;
	};
	/// <summary>
	/// Snapshots appended by addRecaller at the start of each playerTurn move and each AITurn call.
	/// Start and ResetBoard seed it with four copies of the starting board so that recallFunction's
	/// Count - 4 index exists from the first turn.
	/// </summary>
	private List<timeSave> recaller = new List<timeSave>();


	/// <summary>
	/// Objects are hidden and shown by turning them about y (0 hides, 180 shows), keeping their
	/// other angles. Because the object stays active, later GameObject.Find calls by name still
	/// reach it, which Find would not do for an inactive object.
	/// </summary>
	void Hide(string name)
	{
		Vector3 currentEuler = GameObject.Find(name).transform.eulerAngles;
		currentEuler.y = 0;
		GameObject.Find(name).transform.eulerAngles = currentEuler;
	}

	void Show(string name)
	{
		Vector3 currentEuler = GameObject.Find(name).transform.eulerAngles;
		currentEuler.y = 180;
		GameObject.Find(name).transform.eulerAngles = currentEuler;
	}

	/// <summary>
	/// Empties one cell, whatever it held, including a block; only a full cell is counted down in
	/// fullBoxNo. The caller is responsible for passing the turn.
	/// </summary>
	void boomedToDeathFunction(int box_number)
	{
		GameObject.Find("Box " + box_number).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture;
		audio.PlayOneShot(boomSound);
		Vector3 position = GameObject.Find("Box " + box_number).transform.position;
		Instantiate(Resources.Load("Explosion"), new Vector3(position.x, position.y, 15f), Quaternion.Euler(0f, 180f, -25f));
		player_box[box_number] = false;
		ai_box[box_number] = false;
		if(is_box_full[box_number] == true)
		{
			is_box_full[box_number] = false;
			fullBoxNo--;
		}
		// Callers still hold is_player_turn at the acting side when this runs: ButtonClick clears
		// it only afterwards, and AIAbility runs with it false.
		if(is_player_turn == true)
		{
			GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "You destroyed a box!";
		}
		else
		{
			GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "The CPU destroyed a box!";
		}
	}

	/// <summary>
	/// Restores the board to snapshot recaller[Count - 4]. Snapshots are added before each placed
	/// move, so with turns alternating this undoes the last two moves of each side, plus any
	/// ability changes made since. fullBoxNo is rebuilt from the restored flags, every cell is
	/// repainted with the current marks, and the turn passes like the other untargeted abilities.
	/// </summary>
	void recallFunction()
	{
		fullBoxNo = 0;
		for(int i = 0; i < 9; i++)
		{
			if(recaller[recaller.Count - 4].ai_box[i] == true)
			{
				ai_box[i] = true;
			}
			else
			{
				ai_box[i] = false;
			}
			if(recaller[recaller.Count - 4].player_box[i] == true)
			{
				player_box[i] = true;
			}
			else
			{
				player_box[i] = false;
			}
			if(recaller[recaller.Count - 4].is_box_full[i] == true)
			{
				fullBoxNo++;
				is_box_full[i] = true;
			}
			else
			{
				is_box_full[i] = false;
			}
		}
		// Painting order decides a cell's look: an AI piece first, then a player piece, then a
		// full cell with no owner shown as blocked, else empty. The marks use the current
		// player_tex and ai_tex, which may differ from when the snapshot was taken.
		for(int i = 0; i < 9; i++)
		{
			Debug.LogWarning("Box "+i+" is: " + is_box_full[i]);
			Debug.LogWarning("Recaller 1, Box " + i + " is: " + recaller[recaller.Count-1].is_box_full[i]);
			Debug.LogWarning("Recaller 2, Box " + i + " is: " + recaller[recaller.Count-2].is_box_full[i]);
			Debug.LogWarning("Recaller 3, Box " + i + " is: " + recaller[recaller.Count-3].is_box_full[i]);
			Debug.LogWarning("Recaller 4, Box " + i + " is: " + recaller[recaller.Count-4].is_box_full[i]);
			if(ai_box[i] == true && is_box_full[i] == true)
			{
				GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load(ai_tex) as Texture;
			}
			else if(player_box[i] == true && is_box_full[i] == true)
			{
				GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load(player_tex) as Texture;
			}
			else if(is_box_full[i] == true)
			{
				GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
			}
			else
			{
				GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture; 
			}
		}
		// Passing the turn: when the player acts, time_delay starts the AI's two-second wait; when
		// the AI acts, the player gets the turn back.
		if(is_player_turn == true)
		{
			GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "You rewound the game 2 rounds!";
			is_using_ability = false;
			is_player_turn = false;
			is_AI_turn = true;
			time_delay = Time.time;
		}
		else
		{
			GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "The CPU rewound the game 2 rounds!";
			is_using_ability = false;
			is_player_turn = true;
			is_AI_turn = false;
		}
	}

	/// <summary>
	/// Removes one random piece belonging to the opponent of whoever is acting. When that opponent
	/// holds no piece, nothing is removed and the turn still passes.
	/// </summary>
	void chaosFunction()
	{
		List<int> player = new List<int>();
		List<int> ai = new List<int>();
		int random_box = 0;
		// A cell flagged for the player goes only to the player list, so each piece is listed
		// once.
		for(int i = 0; i < 9; i++)
		{
			if(player_box[i] == true)
			{
				player.Add(i);
			}
			else if(ai_box[i] == true)
			{
				ai.Add(i);
			}
		}
		if((is_player_turn == true ? ai.Count : player.Count) > 0)
		{
			if(is_player_turn == true)
			{
				// Random.Range with ints excludes its upper bound, so with AI pieces at cells 2
				// and 5 the index drawn is 0 or 1 and cell 2 or 5 is cleared.
				random_box = ai[Random.Range(0, ai.Count)];
			}
			else
			{
				random_box = player[Random.Range(0, player.Count)];
			}
			GameObject.Find("Box " + random_box).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture;
			player_box[random_box] = false;
			ai_box[random_box] = false;
			is_box_full[random_box] = false;
			fullBoxNo--;
		}
		audio.PlayOneShot(blockingSound);
		if(is_player_turn == true)
		{
			GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Randomly removed a CPU piece!";
			is_using_ability = false;
			is_player_turn = false;
			is_AI_turn = true;
			time_delay = Time.time;
		}
		else
		{
			GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Randomly removed one of your pieces!";
			is_using_ability = false;
			is_player_turn = true;
			is_AI_turn = false;
		}
	}

	/// <summary>
	/// Switches the owner of the piece at one cell and repaints it with the new owner's mark; an
	/// empty or blocked cell is left alone with no message. fullBoxNo is unchanged since the cell
	/// stays full, and the caller passes the turn.
	/// </summary>
	void defectedFunction(int box_number)
	{
		if(player_box[box_number] == true)
		{
			GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "One of your pieces has been swapped!";
			is_box_full[box_number] = true;
			player_box[box_number] = false;
			ai_box[box_number] = true;
			GameObject.Find("Box " + box_number).renderer.material.mainTexture = Resources.Load(ai_tex) as Texture;
		}
		else if(ai_box[box_number] == true)
		{
			GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "One of the CPU's pieces has been swapped!";
			is_box_full[box_number] = true;
			player_box[box_number] = true;
			ai_box[box_number] = false;
			GameObject.Find("Box " + box_number).renderer.material.mainTexture = Resources.Load(player_tex) as Texture;
		}
	}

	/// <summary>
	/// Swaps the owner of every piece at once; empty and blocked cells are skipped, so the set of
	/// full cells and fullBoxNo stay the same.
	/// </summary>
	void mutinyFunction()
	{
		audio.PlayOneShot(blockingSound);
		for(int i = 0; i < 9; i++)
		{
			if(player_box[i] == true)
			{
				is_box_full[i] = true;
				player_box[i] = false;
				ai_box[i] = true;
				GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load(ai_tex) as Texture; 
			}
			else if(ai_box[i] == true)
			{
				is_box_full[i] = true;
				player_box[i] = true;
				ai_box[i] = false;
				GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load(player_tex) as Texture; 
			}
		}
		GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "All Xs and O's have been swapped!";
		if(is_player_turn == true)
		{
			is_using_ability = false;
			is_player_turn = false;
			is_AI_turn = true;
			time_delay = Time.time;
		}
		else
		{
			is_using_ability = false;
			is_player_turn = true;
			is_AI_turn = false;
		}
	}

	/// <summary>
	/// Lifts every piece off the board, counting the player's and the AI's, then deals them back
	/// over the nine cells in order with random draws. blockCount counts every cell that held no
	/// piece, empty or blocked, and stands for the cells to be passed over in the deal.
	/// </summary>
	void limboFunction()
	{
		audio.PlayOneShot(blockingSound);
		int playerCount = 0;
		int aiCount = 0;
		int blockCount = 0;
		for(int i = 0; i < 9; i++)
		{
			if(player_box[i] == true)
			{
				GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture;
				player_box[i] = false;
				ai_box[i] = false;
				is_box_full[i] = false;
				fullBoxNo--;
				playerCount++;
			}
			else if(ai_box[i] == true)
			{
				GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture;
				player_box[i] = false;
				ai_box[i] = false;
				is_box_full[i] = false;
				fullBoxNo--;
				aiCount++;
			}
			else
			{
				blockCount++;
			}
		}
		// Each branch lowers exactly one count that is above zero, and the counts start summing to
		// 9, so before cell i they sum to 9 - i: some branch always applies and every lifted piece
		// is placed by the last cell. Cells passed over keep their earlier is_box_full, so a
		// former block stays blocked and a former piece cell stays empty.
		for(int i = 0; i < 9; i++)
		{
			if(playerCount > 0 && aiCount > 0 && blockCount > 0)
			{
				// Two independent rolls: 67 to 99 (33 of 100 values) gives the player the cell;
				// otherwise a fresh roll under 34 gives the AI, about 0.67 × 0.34 ≈ 23%; the
				// remaining ≈ 44% passes the cell over.
				if(Random.Range(0,100) > 66)
				{
					is_box_full[i] = true;
					player_box[i] = true;
					ai_box[i] = false;
					GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load(player_tex) as Texture; 
					playerCount--;
				}
				else if(Random.Range(0,100) < 34)
				{
					is_box_full[i] = true;
					player_box[i] = false;
					ai_box[i] = true;
					GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load(ai_tex) as Texture;
					aiCount--;
				}
				else
				{
					blockCount--;
				}
			}
			else if(playerCount > 0 && aiCount > 0 && blockCount == 0)
			{
				// A roll above 49 takes 50 of the 100 values, an even split between the two kinds
				// still left.
				if(Random.Range(0,100) > 49)
				{
					is_box_full[i] = true;
					player_box[i] = true;
					ai_box[i] = false;
					GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load(player_tex) as Texture; 
					playerCount--;
				}
				else
				{
					is_box_full[i] = true;
					player_box[i] = false;
					ai_box[i] = true;
					GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load(ai_tex) as Texture;
					aiCount--;
				}
			}
			else if(playerCount > 0 && aiCount == 0 && blockCount > 0)
			{
				if(Random.Range(0,100) > 49)
				{
					is_box_full[i] = true;
					player_box[i] = true;
					ai_box[i] = false;
					GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load(player_tex) as Texture; 
					playerCount--;
				}
				else
				{
					blockCount--;
				}
			}
			else if(playerCount == 0 && aiCount > 0 && blockCount > 0)
			{
				if(Random.Range(0,100) > 49)
				{
					is_box_full[i] = true;
					player_box[i] = false;
					ai_box[i] = true;
					GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load(ai_tex) as Texture;
					aiCount--; 
				}
				else
				{
					blockCount--;
				}
			}
			else if(playerCount == 0 && aiCount == 0 && blockCount > 0)
			{
				blockCount--;
			}
			else if(playerCount == 0 && aiCount > 0 && blockCount == 0)
			{
				// Once only one kind of piece remains and no cells are left to pass over, every
				// remaining cell takes that kind.
				is_box_full[i] = true;
				player_box[i] = false;
				ai_box[i] = true;
				GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load(ai_tex) as Texture;
				aiCount--;
			}
			else if(playerCount > 0 && aiCount == 0 && blockCount == 0)
			{
				is_box_full[i] = true;
				player_box[i] = true;
				ai_box[i] = false;
				GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load(player_tex) as Texture; 
				playerCount--;
			}
		}
		// The pieces dealt back fill cells again, so the count is rebuilt from the board.
		fullBoxNo = 0;
		for(int i = 0; i < 9; i++)
		{
			if(is_box_full[i] == true)
			{
				fullBoxNo++;
			}
		}
		GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "The board has been randomly rearranged!";
		if(is_player_turn == true)
		{
			is_using_ability = false;
			is_player_turn = false;
			is_AI_turn = true;
			time_delay = Time.time;
		}
		else
		{
			is_using_ability = false;
			is_player_turn = true;
			is_AI_turn = false;
		}
	}

	/// <summary>
	/// Blocks one cell: full with neither owner flag. fullBoxNo rises unconditionally, so callers
	/// choose the cell: ButtonClick passes only an empty one, and AIAbility a blank one or cell 0
	/// when none is blank. The caller passes the turn.
	/// </summary>
	void cementFunction(int box_number)
	{
		GameObject.Find("Box " + box_number).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
		is_box_full[box_number] = true;
		fullBoxNo++;
		GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "A position has been blocked!";
	}

	/// <summary>
	/// Blocks each corner cell 0, 2, 6 and 8 that is empty; a corner holding a piece or block keeps
	/// it. Then passes the turn.
	/// </summary>
	void cornersFunction()
	{
		audio.PlayOneShot(blockingSound);
		if(is_box_full[0] == false)
		{
			GameObject.Find("Box " + 0).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
			is_box_full[0] = true;
			fullBoxNo++;
		}
		if(is_box_full[2] == false)
		{
			GameObject.Find("Box " + 2).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
			is_box_full[2] = true;
			fullBoxNo++;
		}
		if(is_box_full[6] == false)
		{
			GameObject.Find("Box " + 6).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
			is_box_full[6] = true;
			fullBoxNo++;
		}
		if(is_box_full[8] == false)
		{
			GameObject.Find("Box " + 8).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
			is_box_full[8] = true;
			fullBoxNo++;
		}
		if(is_player_turn == true)
		{
			is_using_ability = false;
			is_player_turn = false;
			is_AI_turn = true;
			time_delay = Time.time;
		}
		else
		{
			is_using_ability = false;
			is_player_turn = true;
			is_AI_turn = false;
		}
		GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "All corners are blocked!";
	}

	/// <summary>
	/// Empties all nine cells and resets texture offset and scale, undoing checkWinner's
	/// winning-line highlight, then passes the turn. fullBoxNo is set to 0 on each pass, so it ends
	/// at 0.
	/// </summary>
	void TTBFunction()
	{
		audio.PlayOneShot(boomSound);
		for(int i = 0; i < is_box_full.Length; i++)
		{
			Vector3 position = GameObject.Find("Box " + i).transform.position;
			Instantiate(Resources.Load("Explosion"), new Vector3(position.x, position.y, 15f), Quaternion.Euler(0f, 180f, -25f));
			GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture;
			GameObject.Find("Box " + i).renderer.material.mainTextureOffset = new Vector2(0f, 0f);
			GameObject.Find("Box " + i).renderer.material.mainTextureScale = new Vector2(1f, 1f);
			is_box_full[i] = false;
			player_box[i] = false;
			ai_box[i] = false;
			fullBoxNo = 0;
		}
		if(is_player_turn == true)
		{
			is_using_ability = false;
			is_player_turn = false;
			is_AI_turn = true;
			time_delay = Time.time;
		}
		else
		{
			is_using_ability = false;
			is_player_turn = true;
			is_AI_turn = false;
		}
		GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "The whole board was destroyed!";
	}

	/// <summary>
	/// Empties the chosen cell and its orthogonal neighbours on the 3×3 grid numbered row by row:
	/// cell n is cleared when box_number is n or beside it in a row or column. For box_number 4
	/// that is 1, 3, 4, 5 and 7; for 0 it is 0, 1 and 3. Blocks count as full and are destroyed
	/// too, empty cells are skipped so fullBoxNo only drops for full ones, and the caller passes
	/// the turn.
	/// </summary>
	void bigBoomFunction(int box_number)
	{
		if(box_number == 0 || box_number == 1 || box_number == 3)
		{
			if(is_box_full[0] == true)
			{
				Vector3 position = GameObject.Find("Box " + 0).transform.position;
				Instantiate(Resources.Load("Explosion"), new Vector3(position.x, position.y, 15f), Quaternion.Euler(0f, 180f, -25f));
				GameObject.Find("Box " + 0).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture; 
				player_box[0] = false;
				ai_box[0] = false;
				is_box_full[0] = false;
				fullBoxNo--;
			}
		}
		if(box_number == 0 || box_number == 1 || box_number == 2 || box_number == 4)
		{
			if(is_box_full[1] == true)
			{
				Vector3 position = GameObject.Find("Box " + 1).transform.position;
				Instantiate(Resources.Load("Explosion"), new Vector3(position.x, position.y, 15f), Quaternion.Euler(0f, 180f, -25f));
				GameObject.Find("Box " + 1).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture;
				player_box[1] = false;
				ai_box[1] = false;
				is_box_full[1] = false;
				fullBoxNo--;
			}
		}
		if(box_number == 1 || box_number == 2 || box_number == 5)
		{
			if(is_box_full[2] == true)
			{
				Vector3 position = GameObject.Find("Box " + 2).transform.position;
				Instantiate(Resources.Load("Explosion"), new Vector3(position.x, position.y, 15f), Quaternion.Euler(0f, 180f, -25f));
				GameObject.Find("Box " + 2).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture;
				player_box[2] = false;
				ai_box[2] = false;
				is_box_full[2] = false;
				fullBoxNo--;
			}
		}
		if(box_number == 0 || box_number == 3 || box_number == 4 || box_number == 6)
		{
			if(is_box_full[3] == true)
			{
				Vector3 position = GameObject.Find("Box " + 3).transform.position;
				Instantiate(Resources.Load("Explosion"), new Vector3(position.x, position.y, 15f), Quaternion.Euler(0f, 180f, -25f));
				GameObject.Find("Box " + 3).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture;
				player_box[3] = false;
				ai_box[3] = false;
				is_box_full[3] = false;
				fullBoxNo--;
			}
		}
		if(box_number == 4 || box_number == 3 || box_number == 5 || box_number == 1 || box_number == 7)
		{
			if(is_box_full[4] == true)
			{
				Vector3 position = GameObject.Find("Box " + 4).transform.position;
				Instantiate(Resources.Load("Explosion"), new Vector3(position.x, position.y, 15f), Quaternion.Euler(0f, 180f, -25f));
				GameObject.Find("Box " + 4).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture;
				player_box[4] = false;
				ai_box[4] = false;
				is_box_full[4] = false;
				fullBoxNo--;
			}
		}
		if(box_number == 2 || box_number == 5 || box_number == 4 || box_number == 8)
		{
			if(is_box_full[5] == true)
			{
				Vector3 position = GameObject.Find("Box " + 5).transform.position;
				Instantiate(Resources.Load("Explosion"), new Vector3(position.x, position.y, 15f), Quaternion.Euler(0f, 180f, -25f));
				GameObject.Find("Box " + 5).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture;
				player_box[5] = false;
				ai_box[5] = false;
				is_box_full[5] = false;
				fullBoxNo--;
			}
		}
		if(box_number == 6 || box_number == 3 || box_number == 7)
		{
			if(is_box_full[6] == true)
			{
				Vector3 position = GameObject.Find("Box " + 6).transform.position;
				Instantiate(Resources.Load("Explosion"), new Vector3(position.x, position.y, 15f), Quaternion.Euler(0f, 180f, -25f));
				GameObject.Find("Box " + 6).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture;
				player_box[6] = false;
				ai_box[6] = false;
				is_box_full[6] = false;
				fullBoxNo--;
			}
		}
		if(box_number == 7 || box_number == 6 || box_number == 8 || box_number == 4)
		{
			if(is_box_full[7] == true)
			{
				Vector3 position = GameObject.Find("Box " + 7).transform.position;
				Instantiate(Resources.Load("Explosion"), new Vector3(position.x, position.y, 15f), Quaternion.Euler(0f, 180f, -25f));
				GameObject.Find("Box " + 7).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture; 
				player_box[7] = false;
				ai_box[7] = false;
				is_box_full[7] = false;
				fullBoxNo--;
			}
		}
		if(box_number == 8 || box_number == 7 || box_number == 5)
		{
			if(is_box_full[8] == true)
			{
				Vector3 position = GameObject.Find("Box " + 8).transform.position;
				Instantiate(Resources.Load("Explosion"), new Vector3(position.x, position.y, 15f), Quaternion.Euler(0f, 180f, -25f));
				GameObject.Find("Box " + 8).renderer.material.mainTexture = Resources.Load("X k O/empty") as Texture;
				player_box[8] = false;
				ai_box[8] = false;
				is_box_full[8] = false;
				fullBoxNo--;
			}
		}
		GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Destroyed a cross section!";
	}

	/// <summary>
	/// Blocks every empty cell in the row holding box_number (0–2, 3–5 or 6–8); pieces already in
	/// that row stay. For box_number 4, cells 3, 4 and 5 are blocked where empty. The caller passes
	/// the turn.
	/// </summary>
	void dismissFunction(int box_number)
	{
		if(box_number == 0 || box_number == 1 || box_number == 2)
		{
			if(is_box_full[0] == false)
			{
				GameObject.Find("Box " + 0).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
				is_box_full[0] = true;
				fullBoxNo++;
			}
			if(is_box_full[1] == false)
			{
				GameObject.Find("Box " + 1).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
				is_box_full[1] = true;
				fullBoxNo++;
			}
			if(is_box_full[2] == false)
			{
				GameObject.Find("Box " + 2).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
				is_box_full[2] = true;
				fullBoxNo++;
			}
		}
		else if(box_number == 3 || box_number == 4 || box_number == 5)
		{
			if(is_box_full[3] == false)
			{
				GameObject.Find("Box " + 3).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
				is_box_full[3] = true;
				fullBoxNo++;
			}
			if(is_box_full[4] == false)
			{
				GameObject.Find("Box " + 4).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
				is_box_full[4] = true;
				fullBoxNo++;
			}
			if(is_box_full[5] == false)
			{
				GameObject.Find("Box " + 5).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
				is_box_full[5] = true;
				fullBoxNo++;
			}
		}
		else if(box_number == 6 || box_number == 7 || box_number == 8)
		{
			if(is_box_full[6] == false)
			{
				GameObject.Find("Box " + 6).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
				is_box_full[6] = true;
				fullBoxNo++;
			}
			if(is_box_full[7] == false)
			{
				GameObject.Find("Box " + 7).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
				is_box_full[7] = true;
				fullBoxNo++;
			}
			if(is_box_full[8] == false)
			{
				GameObject.Find("Box " + 8).renderer.material.mainTexture = Resources.Load("X k O/blocked") as Texture;
				is_box_full[8] = true;
				fullBoxNo++;
			}
		}
		GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "A row has been blocked!";
	}

	/// <summary>
	/// abilityTable has 11 entries, so Length/2 is 5. On a clash with an earlier pick, a roll above
	/// 5 is redrawn from 0–4, otherwise from 6–10; slot 3 rolls again while it matches either.
	/// </summary>
	void setRandomAbility(int abilityNum)
	{
		int random = Random.Range(0, abilityTable.Length);
		if(abilityNum == 1)
		{
			ability1 = random;
		}
		else if(abilityNum == 2)
		{
			if(random != ability1)
			{
				ability2 = random;
			}
			else if(random > abilityTable.Length/2)
			{
				ability2 = Random.Range(0, abilityTable.Length/2);
			}
			else if(random <= abilityTable.Length/2)
			{
				ability2 = Random.Range(abilityTable.Length/2+1, abilityTable.Length);
			}
		}
		else if(abilityNum == 3)
		{
			if(random != ability1 && random != ability2)
			{
				ability3 = random;
			}
			else if(random > abilityTable.Length/2)
			{
				ability3 = Random.Range(0, abilityTable.Length/2);
			}
			else if(random <= abilityTable.Length/2)
			{
				ability3 = Random.Range(abilityTable.Length/2+1, abilityTable.Length);
			}
			if(ability3 == ability1 || ability3 == ability2)
			{
				setRandomAbility(3);
			}
		}
	}

	/// <summary>
	/// Draws three abilities, shows their icons and names, turns every switch back to off and
	/// clears the used flags. The draws run in slot order because slot 2 is compared with ability1
	/// and slot 3 with both. Called from Start and by Update once all three switches are spent.
	/// </summary>
	void ResetAbilities()
	{
		setRandomAbility(1);
		setRandomAbility(2);
		setRandomAbility(3);
		Debug.LogWarning("AB1: " + ability1 + ", AB2: " + ability2 + ", AB3: " + ability3);
		GameObject.Find("Ability1_icon").renderer.material.mainTexture = Resources.Load(abilityImageTable[ability1]) as Texture;
		GameObject.Find("Ability2_icon").renderer.material.mainTexture = Resources.Load(abilityImageTable[ability2]) as Texture;
		GameObject.Find("Ability3_icon").renderer.material.mainTexture = Resources.Load(abilityImageTable[ability3]) as Texture;
		GameObject.Find("Ability1_txt").GetComponent<TextMesh>().text = abilityProperNames[ability1];
		GameObject.Find("Ability2_txt").GetComponent<TextMesh>().text = abilityProperNames[ability2];
		GameObject.Find("Ability3_txt").GetComponent<TextMesh>().text = abilityProperNames[ability3];
		Show("switch1_off");
		Hide("switch1_on");
		Show("switch2_off");
		Hide("switch2_on");
		Show("switch3_off");
		Hide("switch3_on");
		ability1_used = false;
		ability2_used = false;
		ability3_used = false;
	}

	/// <summary>
	/// Appends a snapshot of the current board. Fresh arrays are filled element by element, so
	/// later changes to the live arrays do not alter the stored copy.
	/// </summary>
	void addRecaller(){
		Debug.LogWarning("Adding Recaller");
		timeSave time = new timeSave();
		time.ai_box = new bool[9];
		time.player_box = new bool[9];
		time.is_box_full = new bool[9];
		for(int i = 0; i < 9; i++)
		{
			if(ai_box[i] == true)
				time.ai_box[i] = true;
			else
				time.ai_box[i] = false;
			if(player_box[i] == true)
				time.player_box[i] = true;
			else
				time.player_box[i] = false;
			if(is_box_full[i] == true)
				time.is_box_full[i] = true;
			else
				time.is_box_full[i] = false;
		}
		recaller.Add(time);
	}

	/// <summary>
	/// Sets up the first round: the player moves first as o, both tallies read "-" and the board is
	/// cleared. A stored sound value of 0 shows the muted button and stops the AudioSource; without
	/// the key, sound stays on.
	/// </summary>
	void Start() {
		Camera.main.aspect = 3f / 2;
		if(PlayerPrefs.HasKey("sound")){
			if(PlayerPrefs.GetInt("sound") == 0){
				GameObject.Find("SoundBtn").renderer.material.mainTexture = Resources.Load("mute on") as Texture;
				audio.Stop();
			}
		}
		score = new int[2];
		score[0] = 0;
		score[1] = 0;
		GameObject.Find("scorePlayer").GetComponent<TextMesh>().text = "-";
		GameObject.Find("scoreCPU").GetComponent<TextMesh>().text = "-";
		GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().renderer.material.color = Color.yellow;
		GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().renderer.material.color = Color.yellow;
		GameObject.Find("RoundTxt").GetComponent<TextMesh>().renderer.material.color = Color.yellow;
		GameObject.Find("Ability1_txt").GetComponent<TextMesh>().renderer.material.color = Color.yellow;
		GameObject.Find("Ability2_txt").GetComponent<TextMesh>().renderer.material.color = Color.yellow;
		GameObject.Find("Ability3_txt").GetComponent<TextMesh>().renderer.material.color = Color.yellow;
		GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().renderer.material.color = Color.yellow;
		GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = "";
		GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = "";
		GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "";
		time_delay = 0f;
		reset_delay = 0f;
		tex_o = "X k O/o";
		tex_x = "X k O/x";
		player_tex = tex_o;
		ai_tex = tex_x;
		for(int i = 0; i < is_box_full.Length; i++) {
			is_box_full[i] = false;
			player_box[i] = false;
			ai_box[i] = false;
		}
		// Four seed snapshots of the empty board let a recall early in the round fall back to it.
		ResetAbilities();
		addRecaller();
		addRecaller();
		addRecaller();
		addRecaller();
	}

	void Update()
	{
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel("levelSelect");
			return;
		}
		// A full board ends the round even with no winner, in round 5 the match. The resetting flag
		// stops this from firing again every frame while the next round waits, and the won flags
		// keep out a winning last move, which gameOver has already scored.
		if (fullBoxNo == 9 && resetting == false && player_won == false && ai_won == false && gameCounter <= 5) {
			gameOver ();
		}
		// AI window: runs on frames between 2 and 3 seconds after time_delay. AIAbility, and
		// AITurn when it places a piece, clear is_AI_turn, so the AI acts once per turn.
		if(Time.time - time_delay >= 2f && Time.time - time_delay < 3f && is_AI_turn == true)
		{
			// A roll above 49 (50 of 100 values) makes the AI spend an ability instead of moving,
			// but only with at least three full cells and when AIScript.Check_Mandatory_Moves
			// returns false for the board.
			if(Random.Range(0,100) > 49 && fullBoxNo > 2 && AIScript.Check_Mandatory_Moves(is_box_full, ai_box, player_box) == false)
			{
				AIAbility();
			}
			else
			{
				AITurn ();
			}
		}
		// Next round starts in the same two-to-three-second window after reset_delay; ResetBoard
		// clears resetting, so it runs once.
		if(Time.time - reset_delay >= 2f && Time.time - reset_delay < 3f && resetting == true)
		{
			Debug.LogWarning("Resetting Board!");
			ResetBoard();
		}
		// The used flags are shared, so whichever side spends the last switch brings a new set on
		// this check.
		if(ability1_used == true && ability2_used == true && ability3_used == true)
		{
			ResetAbilities();
		}
	}

	/// <summary>
	/// Turns a round count into tally marks; 0 and any value outside 1 to 3 show "-".
	/// </summary>
	string getScoreText(int scoreNumber)
	{
		if(scoreNumber == 0)
		{
			return "-";
		}
		else if(scoreNumber == 1)
		{
			return "I";
		}
		else if(scoreNumber == 2)
		{
			return "II";
		}
		else if(scoreNumber == 3)
		{
			return "III";
		}
		else
		{
			return "-";
		}
	}

	/// <summary>
	/// Credits the round to whichever won flag is set (neither on a full-board draw) and updates
	/// that side's tally. Three wins for either side, or the end of round 5, stop both turns and
	/// show the GameOver panel, swapped to the lost or draw image when the player did not win;
	/// otherwise the next round is scheduled.
	/// </summary>
	void gameOver()
	{
		if (player_won == true) {
			score[0]++;
			GameObject.Find("scorePlayer").GetComponent<TextMesh>().text = getScoreText(score[0]);
		} else if (ai_won == true) {
			score[1]++;
			GameObject.Find("scoreCPU").GetComponent<TextMesh>().text = getScoreText(score[1]);
		}
		if (score [0] == 3) {
			is_AI_turn = false;
			is_player_turn = false;
			GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = "";
			GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
			GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
			Show ("GameOver");
		} else if (score [1] == 3) {
			is_AI_turn = false;
			is_player_turn = false;
			GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = "";
			GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
			GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
			GameObject.Find("GameOver").renderer.material.mainTexture = Resources.Load("You Lost_bg") as Texture;
			Show ("GameOver");
		} else if (gameCounter == 5) {
			is_AI_turn = false;
			is_player_turn = false;
			GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = "";
			// After round 5, more rounds won decides; equal counts show the draw image. A 2–1
			// tally shows the default panel, 1–2 the lost one.
			if (score [0] > score [1]) {
				GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
				GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
				Show ("GameOver");
			} else if (score [1] > score [0]) {
				GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
				GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
				GameObject.Find("GameOver").renderer.material.mainTexture = Resources.Load("You Lost_bg") as Texture;
				Show ("GameOver");
			} else {
				GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
				GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
				GameObject.Find("GameOver").renderer.material.mainTexture = Resources.Load("Draw_bg") as Texture;
				Show ("GameOver");
			}
		} else if ((gameCounter < 5 || (player_won == false && ai_won == false)) && gameCounter < 6) {
			resetting = true;
			reset_delay = Time.time;
		}
	}

	/// <summary>
	/// Clears the board for the next round and alternates who starts, giving the first mover the o
	/// mark. When the AI starts, time_delay is set so it moves after the usual wait. Offset and
	/// scale are reset to undo checkWinner's highlight, recaller is cleared and reseeded, and the
	/// round number goes up.
	/// </summary>
	void ResetBoard()
	{
		resetting = false;
		Debug.LogWarning("Game Over! Game: " + gameCounter);
		fullBoxNo = 0;
		if (is_player_first == true) {
			is_player_first = false;
			player_tex = tex_x;
			ai_tex = tex_o;
			for(int i = 0; i < is_box_full.Length; i++) {
				GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load ("X k O/empty") as Texture;
				GameObject.Find("Box " + i).renderer.material.mainTextureOffset = new Vector2(0f, 0f);
				GameObject.Find("Box " + i).renderer.material.mainTextureScale = new Vector2(1f, 1f);
				is_box_full[i] = false;
				player_box[i] = false;
				ai_box[i] = false;
			}
			is_AI_turn = true;
			is_player_turn = false;
			time_delay = Time.time;
		} else {
			is_player_first = true;
			player_tex = tex_o;
			ai_tex = tex_x;
			for(int i = 0; i < is_box_full.Length; i++) {
				GameObject.Find("Box " + i).renderer.material.mainTexture = Resources.Load ("X k O/empty") as Texture;
				GameObject.Find("Box " + i).renderer.material.mainTextureOffset = new Vector2(0f, 0f);
				GameObject.Find("Box " + i).renderer.material.mainTextureScale = new Vector2(1f, 1f);
				is_box_full[i] = false;
				player_box[i] = false;
				ai_box[i] = false;
			}
			is_AI_turn = false;
			is_player_turn = true;
		}
		recaller.Clear();
		addRecaller();
		addRecaller();
		addRecaller();
		addRecaller();
		gameCounter++;
		player_won = false;
		ai_won = false;
		GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = "Round " + gameCounter;
	}

	/// <summary>
	/// Spends one switch for the AI. With none spent it picks switch 1, 2 or 3 at random, as
	/// Random.Range(1, 4) excludes 4; otherwise it takes the first unspent of 2, 1, 3. The switch
	/// is flipped on and marked used before the effect runs.
	/// </summary>
	void AIAbility()
	{
		int AI_ability_choice = 0;
		int ability = 0;
		if(ability1_used == false && ability2_used == false && ability3_used == false)
		{
			AI_ability_choice = Random.Range(1,4);
		}
		else
		{
				if(ability2_used == false)
				{
					AI_ability_choice = 2;
				}
				else if(ability1_used == false)
				{
					AI_ability_choice = 1;
				}
				else if(ability3_used == false)
				{
					AI_ability_choice = 3;
				}
		}
		audio.PlayOneShot(switchSound);
		if(AI_ability_choice == 1)
		{
			ability = ability1;
			ability1_used = true;
			Hide("switch1_off");
			Show("switch1_on");
		}
		else if(AI_ability_choice == 2)
		{
			ability = ability2;
			ability2_used = true;
			Hide("switch2_off");
			Show("switch2_on");
		}
		else if(AI_ability_choice == 3)
		{
			ability = ability3;
			ability3_used = true;
			Hide("switch3_off");
			Show("switch3_on");
		}
		// blank lists only truly empty cells; blocked cells fall into none of the three lists.
		List<int> player = new List<int>();
		List<int> ai = new List<int>();
		List<int> blank = new List<int>();
		for(int i = 0; i < 9; i++)
		{
			if(player_box[i] == true)
			{
				player.Add(i);
			}
			else if(ai_box[i] == true)
			{
				ai.Add(i);
			}
			else if(is_box_full[i] == false)
			{
				blank.Add(i);
			}
		}
		// Targeted abilities aim at a random player piece; with no player piece on the board,
		// boomedToDeath, defect, dismiss and bigBoom do nothing, yet the switch stays spent. For
		// dismiss the chosen piece picks the row whose empty cells are blocked.
		if(abilityTable[ability] == "boomedToDeath")
		{
			if(player.Count > 0)
			{
				boomedToDeathFunction(player[Random.Range(0, player.Count)]);
			}
		}
		else if(abilityTable[ability] == "defect")
		{
			if(player.Count > 0)
			{
				defectedFunction(player[Random.Range(0,player.Count)]);
			}
		}
		else if(abilityTable[ability] == "cement")
		{
			if(blank.Count > 0)
			{
				cementFunction(blank[Random.Range(0,blank.Count)]);
			}
			else
			{
				cementFunction(0);
			}
		}
		else if(abilityTable[ability] == "TTB")
		{
			TTBFunction();
		}
		else if(abilityTable[ability] == "dismiss")
		{
			if(player.Count > 0)
			{
				dismissFunction(player[Random.Range(0,player.Count)]);
			}
		}
		else if(abilityTable[ability] == "bigBoom")
		{
			if(player.Count > 0)
			{
				bigBoomFunction(player[Random.Range(0,player.Count)]);
			}
		}
		else if(abilityTable[ability] == "corners")
		{
			cornersFunction();
		}
		else if(abilityTable[ability] == "mutiny")
		{
			mutinyFunction();
		}
		else if(abilityTable[ability] == "limbo")
		{
			limboFunction();
		}
		else if(abilityTable[ability] == "chaos")
		{
			chaosFunction();
		}
		else if(abilityTable[ability] == "recall")
		{
			recallFunction();
		}
		// The untargeted functions already pass the turn and the targeted ones leave it; this
		// settles it for all of them: a win ends the round with both turns off, otherwise the
		// player plays next.
		if(checkWinner() == true)
		{
			gameOver();
			is_player_turn = false;
			is_AI_turn = false;
		}
		else
		{
			is_AI_turn = false;
			is_player_turn = true;
		}
	}

	/// <summary>
	/// Plays the AI's move from AIScript.AIChoice_Hard, saving a snapshot first. Any result other
	/// than 500 is used as the cell index; on 500 nothing is placed. is_AI_turn is cleared before
	/// checkWinner so a win leaves both turns off; a draw filling the ninth cell is left to
	/// Update's full-board check.
	/// </summary>
	void AITurn() {
		addRecaller();
		GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "";
		int move = AIScript.AIChoice_Hard(is_box_full, ai_box, player_box);
		if(move != 500)
		{

			Vector3 position = GameObject.Find("Box " + move).transform.position;
			Instantiate(Resources.Load("Sparkles"), new Vector3(position.x, position.y, 15f), Quaternion.Euler(0f, 180f, -35f));
			fullBoxNo++;
			if(ai_tex == tex_o)
			{
				audio.PlayOneShot(oSound);
			}
			else
			{
				audio.PlayOneShot(xSound);
			}
			GameObject.Find ("Box " + move).renderer.material.mainTexture = Resources.Load (ai_tex) as Texture;
			is_box_full [move] = true;
			ai_box [move] = true;
			is_AI_turn = false;
			if (checkWinner () == true) {
				gameOver ();
			} else {
				is_player_turn = true;
			}
		}
	}

	/// <summary>
	/// Places the player's piece only when the cell is empty, it is the player's turn and the board
	/// is not full; otherwise the click is ignored. The snapshot is taken before the board changes.
	/// </summary>
	void playerTurn(int boxNo) {
		if (is_box_full [boxNo] == false && is_player_turn == true && fullBoxNo < 9) {
			addRecaller();
			GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "";
			Vector3 position = GameObject.Find("Box " + boxNo).transform.position;
			Instantiate(Resources.Load("Sparkles"), new Vector3(position.x, position.y, 15f), Quaternion.Euler(0f, 180f, -35f));

			if(player_tex == tex_o)
			{
				audio.PlayOneShot(oSound);
			}
			else
			{
				audio.PlayOneShot(xSound);
			}
			fullBoxNo++;
			Debug.LogWarning("player pressed " + boxNo);
			is_box_full [boxNo] = true;
			player_box[boxNo] = true;
			GameObject.Find("Box " + boxNo).renderer.material.mainTexture = Resources.Load(player_tex) as Texture;
				is_player_turn = false;
			// A win ends the round; a move that leaves empty cells starts the AI's wait; filling
			// the ninth cell without a win ends the round here as a draw.
			if (checkWinner () == true) {
				gameOver();
			} else if (fullBoxNo < 9) {
				is_AI_turn = true;
				time_delay = Time.time;
			} else {
				is_player_turn = false;
				is_AI_turn = false;
				gameOver ();
			}
		}
	}

	/// <summary>
	/// Checks the AI's pieces first, then the player's, through AIScript.checkWin, and on a line
	/// paints its three cells with the winner's blue mark, shrunk by the offset and scale change.
	/// When both sides hold a line, as limbo can leave, the AI is credited. Sets ai_won or
	/// player_won and returns true; false means no line.
	/// </summary>
	bool checkWinner() {
		if (AIScript.checkWin (ai_box, out winners) == true) {
			string color_change = string.Empty;
			if(ai_tex == tex_o)
			{
				color_change = "X k O/blue o";
			}
			else if(ai_tex == tex_x)
			{
				color_change = "X k O/blue x";
			}
			GameObject.Find("Box " + winners[0]).renderer.material.mainTexture = Resources.Load(color_change) as Texture;
			GameObject.Find ("Box " + winners [0]).renderer.material.mainTextureOffset = new Vector2 (0.05f, 0.1f);
			GameObject.Find ("Box " + winners [0]).renderer.material.mainTextureScale = new Vector2 (0.9f, 0.8f);
			GameObject.Find("Box " + winners[1]).renderer.material.mainTexture = Resources.Load(color_change) as Texture;
			GameObject.Find ("Box " + winners [1]).renderer.material.mainTextureOffset = new Vector2 (0.05f, 0.1f);
			GameObject.Find ("Box " + winners [1]).renderer.material.mainTextureScale = new Vector2 (0.9f, 0.8f);
			GameObject.Find("Box " + winners[2]).renderer.material.mainTexture = Resources.Load(color_change) as Texture;
			GameObject.Find ("Box " + winners [2]).renderer.material.mainTextureOffset = new Vector2 (0.05f, 0.1f);
			GameObject.Find ("Box " + winners [2]).renderer.material.mainTextureScale = new Vector2 (0.9f, 0.8f);
			ai_won = true;
			return true;
		} else if (AIScript.checkWin (player_box, out winners) == true) {
			string color_change = string.Empty;
			if(player_tex == tex_o)
			{
				color_change = "X k O/blue o";
			}
			else if(player_tex == tex_x)
			{
				color_change = "X k O/blue x";
			}
			GameObject.Find("Box " + winners[0]).renderer.material.mainTexture = Resources.Load(color_change) as Texture;
			GameObject.Find ("Box " + winners [0]).renderer.material.mainTextureOffset = new Vector2 (0.05f, 0.1f);
			GameObject.Find ("Box " + winners [0]).renderer.material.mainTextureScale = new Vector2 (0.9f, 0.8f);
			GameObject.Find("Box " + winners[1]).renderer.material.mainTexture = Resources.Load(color_change) as Texture;
			GameObject.Find ("Box " + winners [1]).renderer.material.mainTextureOffset = new Vector2 (0.05f, 0.1f);
			GameObject.Find ("Box " + winners [1]).renderer.material.mainTextureScale = new Vector2 (0.9f, 0.8f);
			GameObject.Find("Box " + winners[2]).renderer.material.mainTexture = Resources.Load(color_change) as Texture;
			GameObject.Find ("Box " + winners [2]).renderer.material.mainTextureOffset = new Vector2 (0.05f, 0.1f);
			GameObject.Find ("Box " + winners [2]).renderer.material.mainTextureScale = new Vector2 (0.9f, 0.8f);
			is_AI_turn = false;
			player_won = true;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Acts on the name of the object that sent the event. Box names split on the space, so "Box 4"
	/// yields cell 4.
	/// </summary>
	void ButtonClick(string senderName) {
		string[] splitName = senderName.Split (' ');
		// The sound preference stores 1 for on and 0 for muted; with no stored key, the first
		// press mutes.
		if (senderName == "SoundBtn") {
			if(PlayerPrefs.HasKey("sound")){
				if(PlayerPrefs.GetInt("sound") == 0){
					PlayerPrefs.SetInt("sound", 1);
					GameObject.Find("SoundBtn").renderer.material.mainTexture = Resources.Load("mute off") as Texture;
					audio.Play();
				} else if(PlayerPrefs.GetInt("sound") == 1){
					PlayerPrefs.SetInt("sound", 0);
					GameObject.Find("SoundBtn").renderer.material.mainTexture = Resources.Load("mute on") as Texture;
					audio.Stop();
				}
			} else {
				PlayerPrefs.SetInt("sound", 0);
				GameObject.Find("SoundBtn").renderer.material.mainTexture = Resources.Load("mute on") as Texture;
				audio.Stop();
			}
		} else if (senderName == "ExitBtn") {
			audio.PlayOneShot(buttonSound);
			Application.Quit ();
		} else if(senderName == "info")
		{
			audio.PlayOneShot(buttonSound);
			// Each press advances the help image, and after the sixth it returns to the first.
			if(helpTexture == 0)
			{
				helpTexture = 1;
				GameObject.Find("info").renderer.material.mainTexture = Resources.Load("Help screens/Help_screens_TicTacBoom2") as Texture;
			}
			else if(helpTexture == 1)
			{
				helpTexture = 2;
				GameObject.Find("info").renderer.material.mainTexture = Resources.Load("Help screens/Help_screens_TicTacBoom_abilities1") as Texture;
			}
			else if(helpTexture == 2)
			{
				helpTexture = 3;
				GameObject.Find("info").renderer.material.mainTexture = Resources.Load("Help screens/Help_screens_TicTacBoom_abilities2") as Texture;
			}
			else if(helpTexture == 3)
			{
				helpTexture = 4;
				GameObject.Find("info").renderer.material.mainTexture = Resources.Load("Help screens/Help_screens_TicTacBoom_abilities3") as Texture;
			}
			else if(helpTexture == 4)
			{
				helpTexture = 5;
				GameObject.Find("info").renderer.material.mainTexture = Resources.Load("Help screens/Help_screens_TicTacBoom_abilities4") as Texture;
			}
			else if(helpTexture == 5)
			{
				helpTexture = 0;
				GameObject.Find("info").renderer.material.mainTexture = Resources.Load("Help screens/Help_screens_TicTacBoom1") as Texture;
			}
		}
		else if(senderName == "switch1_off" && is_player_turn == true && is_using_ability == false)
		{
			audio.PlayOneShot(switchSound);
			Hide(senderName);
			Show("switch1_on");
			is_using_ability = true;
			ability1_used = true;
			if(abilityTable[ability1] == "boomedToDeath")
			{
				boomedToDeath = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click a box to destroy it's contents!";
			}
			else if(abilityTable[ability1] == "defect")
			{
				defect = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click an X/O to swap it!";
			}
			else if(abilityTable[ability1] == "cement")
			{
				cement = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click an empty box to block it!";
			}
			else if(abilityTable[ability1] == "dismiss")
			{
				dismiss = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click a row to block it!";
			}
			else if(abilityTable[ability1] == "bigBoom")
			{
				bigBoom = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click to destroy a cross-section!";
			}
			else if(abilityTable[ability1] == "TTB")
			{
				TTBFunction();
			}
			else if(abilityTable[ability1] == "corners")
			{
				cornersFunction();
			}
			else if(abilityTable[ability1] == "mutiny")
			{
				mutinyFunction();
			}
			else if(abilityTable[ability1] == "limbo")
			{
				limboFunction();
			}
			else if(abilityTable[ability1] == "chaos")
			{
				chaosFunction();
			}
			else if(abilityTable[ability1] == "recall")
			{
				recallFunction();
			}
			// An untargeted ability can complete a line, for example limbo dealing the player
			// three in a row, so the win is checked at once.
			if(checkWinner() == true)
			{
				gameOver();
				is_player_turn = false;
				is_AI_turn = false;
			}
		}
		else if(senderName == "switch2_off" && is_player_turn == true && is_using_ability == false)
		{
			audio.PlayOneShot(switchSound);
			Hide(senderName);
			Show("switch2_on");
			is_using_ability = true;
			ability2_used = true;
			if(abilityTable[ability2] == "boomedToDeath")
			{
				boomedToDeath = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click a box to destroy it's contents!";
			}
			else if(abilityTable[ability2] == "defect")
			{
				defect = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click an X/O to swap it!";
			}
			else if(abilityTable[ability2] == "cement")
			{
				cement = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click an empty box to block it!";
			}
			else if(abilityTable[ability2] == "dismiss")
			{
				dismiss = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click a row to block it!";
			}
			else if(abilityTable[ability2] == "bigBoom")
			{
				bigBoom = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click to destroy a cross-section!";
			}
			else if(abilityTable[ability2] == "TTB")
			{
				TTBFunction();
			}
			else if(abilityTable[ability2] == "corners")
			{
				cornersFunction();
			}
			else if(abilityTable[ability2] == "mutiny")
			{
				mutinyFunction();
			}
			else if(abilityTable[ability2] == "limbo")
			{
				limboFunction();
			}
			else if(abilityTable[ability2] == "chaos")
			{
				chaosFunction();
			}
			else if(abilityTable[ability2] == "recall")
			{
				recallFunction();
			}
			if(checkWinner() == true)
			{
				gameOver();
				is_player_turn = false;
				is_AI_turn = false;
			}
		}
		else if(senderName == "switch3_off" && is_player_turn == true && is_using_ability == false)
		{
			audio.PlayOneShot(switchSound);
			Hide(senderName);
			Show("switch3_on");
			is_using_ability = true;
			ability3_used = true;
			if(abilityTable[ability3] == "boomedToDeath")
			{
				boomedToDeath = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click a box to destroy it's contents!";
			}
			else if(abilityTable[ability3] == "defect")
			{
				defect = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click an X/O to swap it!";
			}
			else if(abilityTable[ability3] == "cement")
			{
				cement = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click an empty box to block it!";
			}
			else if(abilityTable[ability3] == "dismiss")
			{
				dismiss = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click a row to block it!";
			}
			else if(abilityTable[ability3] == "bigBoom")
			{
				bigBoom = true;
				GameObject.Find("AbilityDescription_txt").GetComponent<TextMesh>().text = "Click to destroy a cross-section!";
			}
			else if(abilityTable[ability3] == "TTB")
			{
				TTBFunction();
			}
			else if(abilityTable[ability3] == "corners")
			{
				cornersFunction();
			}
			else if(abilityTable[ability3] == "mutiny")
			{
				mutinyFunction();
			}
			else if(abilityTable[ability3] == "limbo")
			{
				limboFunction();
			}
			else if(abilityTable[ability3] == "chaos")
			{
				chaosFunction();
			}
			else if(abilityTable[ability3] == "recall")
			{
				recallFunction();
			}
			if(checkWinner() == true)
			{
				gameOver();
				is_player_turn = false;
				is_AI_turn = false;
			}
		}
		else if (splitName [0] == "Box" && is_using_ability == false) {
			playerTurn (int.Parse(splitName [1]));
			}
		else if(splitName [0] == "Box" && is_using_ability == true)
		{
			is_using_ability = false;
			is_AI_turn = true;
			if(boomedToDeath == true)
			{
				boomedToDeathFunction(int.Parse(splitName[1]));
				boomedToDeath = false;
			}
			else if(defect == true)
			{
				if(is_box_full[int.Parse(splitName[1])] == true)
				{
					defect = false;
					audio.PlayOneShot(transform);
					defectedFunction(int.Parse(splitName[1]));
				}
				else
				{
					audio.PlayOneShot(wrong);
					defect = false;
				}
			}
			else if(cement == true)
			{
				if(is_box_full[int.Parse(splitName[1])] == true)
				{
					audio.PlayOneShot(wrong);
					cement = false;
				}
				else
				{
					cement = false;
					audio.PlayOneShot(blockingSound);
					cementFunction(int.Parse(splitName[1]));
				}
			}
			else if(dismiss == true)
			{
				if(is_box_full[int.Parse(splitName[1])] == true)
				{
					audio.PlayOneShot(wrong);
					dismiss = false;
				}
				else
				{
					dismiss = false;
					audio.PlayOneShot(blockingSound);
					dismissFunction(int.Parse(splitName[1]));
				}
			}
			else if(bigBoom == true)
			{
				audio.PlayOneShot(boomSound);
				bigBoomFunction(int.Parse(splitName[1]));
				bigBoom = false;
			}
			is_player_turn = false;
			if(checkWinner() == true)
			{
				gameOver();
				is_AI_turn = false;
			}
			else
			{
				time_delay = Time.time;
			}
		}
		else
		{
			audio.PlayOneShot(buttonSound);
		}
	}
}
