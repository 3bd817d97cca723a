/*
 * Runs a two-board noughts-and-crosses match between the player and the CPU, in which any move may
 * be randomly teleported to another cell or board, or swapped so that it counts for the opponent.
 * Clicks arrive through ButtonClick, which passes an empty cell to playerTurn; that method places
 * the piece, checks for a win and arms AITurn, which Update runs about two seconds later. Each
 * board keeps its state in three parallel bool arrays and a fill counter, and every move path
 * updates the arrays, the counter and the cell's texture together. Wins and full boards go to
 * gameOver, which scores the round and either ends the match or arms ResetBoard, which Update also
 * runs after a two-second delay.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unity calls Start once and Update every frame. All game flow comes from Update's two timers and
/// from ButtonClick.
/// </summary>
public class TwinsController  : MonoBehaviour {
	public AudioClip xSound;
	public AudioClip oSound;
	public AudioClip buttonSound;
	public AudioClip teleport;
	/// <summary>
	/// This field's name hides the inherited Component.transform, so inside this class a bare
	/// transform means this clip. In AITurn and playerTurn it is the sound played for swapped
	/// pieces.
	/// </summary>
	public AudioClip transform;
	
	/// <summary>
	/// Board A state, indexed 0 to 8 to match the scene objects "Box 0" to "Box 8". is_box_full
	/// marks any occupied cell, and the other two mark its owner. Every placement sets is_box_full
	/// together with one owner flag, and every eviction clears all three.
	/// </summary>
	bool[] is_box_full   = new bool[9];
	bool[] player_box    = new bool[9];
	bool[] ai_box        = new bool[9];
	
	/// <summary>
	/// Board B state, laid out like board A and tied to "BoxB 0" to "BoxB 8".
	/// </summary>
	bool[] is_box_full_B = new bool[9];
	bool[] player_box_B  = new bool[9];
	bool[] ai_box_B      = new bool[9];
	
	/// <summary>
	/// is_player_turn gates cell clicks in ButtonClick and the move guard in playerTurn. is_AI_turn
	/// arms the delayed AITurn call in Update.
	/// </summary>
	bool is_player_turn;
	bool is_AI_turn;
	
	/// <summary>
	/// Resource paths for the two piece textures. player_tex and ai_tex are compared to them by
	/// value to pick sounds and highlight textures. ResetBoard swaps them each round.
	/// </summary>
	string tex_x;
	string tex_o;
	string player_tex;
	string ai_tex;
	
	/// <summary>
	/// Count of filled cells per board, from 0 to 9. Placements add one and evictions subtract one.
	/// The values 8 and 9 select the fallback branches in the teleport logic.
	/// </summary>
	int fullBoxNo;
	int fullBoxNo_B;
	
	/// <summary>
	/// Time.time stamps. Update acts on them only in the window from 2 to 3 seconds after the
	/// stamp.
	/// </summary>
	float time_delay;
	float reset_delay;
	
	/// <summary>
	/// Set while a round reset is pending. It stops Update from calling gameOver again on each
	/// frame while both boards stay full.
	/// </summary>
	bool resetting;
	bool is_player_first;
	
	/// <summary>
	/// Set by checkWinner, read by gameOver, and cleared by ResetBoard at the start of the next
	/// round.
	/// </summary>
	bool player_won;
	bool ai_won;
	
	/// <summary>
	/// Round number, starting at 1. The match ends at round 5 at the latest. score[0] is the
	/// player's round wins and score[1] is the CPU's. winners receives the three cell indices of a
	/// winning line from checkWin.
	/// </summary>
	int gameCounter;
	int[] winners;
	int[] score;
	
	/// <summary>
	/// Set in Start and only logged there. AITurn always calls the hard chooser.
	/// </summary>
	int ai_difficulty;
	
	/// <summary>
	/// Which help page the info button shows: 0 or 1.
	/// </summary>
	int helpTexture;
	
	/// <summary>
	/// Hide sets the named object's y rotation to 0 and Show sets it to -180. Each looks the object
	/// up twice by name, so the name must exist in the scene.
	/// </summary>
	private void Hide(string name) {
		Vector3 angle = GameObject.Find(name).transform.eulerAngles;
		angle.y = 0.0f;
		GameObject.Find(name).transform.eulerAngles = angle;
	}
	
	private void Show(string name) {
		Vector3 angle = GameObject.Find(name).transform.eulerAngles;
		angle.y = -180.0f;
		GameObject.Find(name).transform.eulerAngles = angle;
	}

	// Use this for initialization
	void Start () {
		// The int 3 divided by the float 2f gives 1.5.
		Camera.main.aspect = 3/2f;
		
		// Audio stays on unless the preference exists and is 0. A missing key counts as sound on.
		if(PlayerPrefs.HasKey("sound") && PlayerPrefs.GetInt("sound") == 0){
			GameObject.Find("SoundBtn").renderer.material.mainTexture = (Texture)Resources.Load("mute on");
			audio.Stop();
		}
		
		// The int overload of Random.Range excludes its maximum, so this yields 1 or 2.
		ai_difficulty = Random.Range(1,3);
		
		if(ai_difficulty == 1) Debug.LogWarning("Medium AI");
		else if(ai_difficulty == 2) Debug.LogWarning("Hard AI");
		
		gameCounter = 1;
		winners = new int[3];
		
		score = new int[2];
		score[0] = 0;
		score[1] = 0;
		
		GameObject.Find("scorePlayer").GetComponent<TextMesh>().text = "-";
		GameObject.Find("scoreCPU").GetComponent<TextMesh>().text = "-";
		
		GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().renderer.material.color = Color.yellow;
		GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().renderer.material.color = Color.yellow;
		GameObject.Find("RoundTxt").GetComponent<TextMesh>().renderer.material.color = Color.yellow;
		GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().renderer.material.color = Color.yellow;
		
		GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = "";
		GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = "";
		GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "";

		// The player opens round 1 with the O texture. ResetBoard hands O to whichever side starts
		// each later round.
		is_player_turn = true;
		is_player_first = true;
		
		time_delay = 0.0f;
		reset_delay = 0.0f;
		
		tex_o = "X k O/o";
		tex_x = "X k O/x";
		
		player_tex = tex_o;
		ai_tex = tex_x;
		
		// Only board A is cleared here. The B arrays start false from their field initialisers.
		for (int i = 0;i < is_box_full.Length; i++) {
			is_box_full[i] = false;
			player_box[i] = false;
			ai_box[i] = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Escape leaves for the level-select scene at once and skips the rest of the frame.
		if(Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel("levelSelect");
			return;
		}
	
		// Catches both boards full with no winner. The resetting flag, which gameOver sets for
		// rounds below 5, keeps this from firing on every frame until the reset runs.
		if(fullBoxNo == 9 && fullBoxNo_B == 9 && !resetting && gameCounter < 5) {
			gameOver();
		}
		
		// AITurn runs on the first frame at least 2 s after time_delay. It clears is_AI_turn after
		// a real move. If the chooser returns 500, the flag stays set, so the call repeats each
		// frame until the window closes at 3 s.
		if(Time.time - time_delay >= 2.0f && Time.time - time_delay < 3.0f && is_AI_turn) {
			AITurn();
		}
		
		// ResetBoard clears resetting on entry, so it runs only once per scheduled reset.
		if(Time.time - reset_delay >= 2.0f && Time.time - reset_delay < 3.0f && resetting) {
			Debug.LogWarning("Resetting Board!");
			ResetBoard();
		}
	}
	
	/// <summary>
	/// Turns a score of 0 to 3 into a tally: for example 2 gives "II". 0 and any other value give
	/// "-".
	/// </summary>
	private string getScoreText(int scoreNumber) {
		if(scoreNumber == 0) {
			return "-";
		}
		else if(scoreNumber == 1) {
			return "I";
		}
		else if(scoreNumber == 2) {
			return "II";
		}
		else if(scoreNumber == 3) {
			return "III";
		}
			
		return "-";
	}
	
	/// <summary>
	/// Credits the round winner first, if any; a drawn round credits no one. It then checks in
	/// order for three wins by either side, the final round, or an ordinary round end, which only
	/// arms a reset.
	/// </summary>
	private void gameOver() {
		if(player_won) {
			Debug.LogWarning("Player Won!");
			score[0]++;
			GameObject.Find("scorePlayer").GetComponent<TextMesh>().text = (getScoreText(score[0]));
		}
		else if(ai_won) {
			Debug.LogWarning("AI Won!");
			score[1]++;
			GameObject.Find("scoreCPU").GetComponent<TextMesh>().text = (getScoreText(score[1]));
		}
		
		// The first side to reach three round wins ends the match. Both turn flags are cleared so
		// that no more moves happen. A player win keeps the GameOver object's existing texture.
		if(score[0] == 3) {
			is_AI_turn = false;
			is_player_turn = false;
			GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = "";
			GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
			GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = (getScoreText(score[1]));
			
			Show("GameOver");
		}
		else if(score[1] == 3) {
			is_AI_turn = false;
			is_player_turn = false;
			GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = "";
			GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
			GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = (getScoreText(score[1]));
			
			GameObject.Find("GameOver").renderer.material.mainTexture = (Texture)Resources.Load("You Lost_bg");
			Show("GameOver");
		}
		else if(gameCounter == 5) {
			GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = "";
			
			if(score[0] > score[1]) {
				GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
				GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
				Show("GameOver");
			}
			else if(score[1] > score[0]) {
				GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
				GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
				GameObject.Find("GameOver").renderer.material.mainTexture = (Texture)Resources.Load("You Lost_bg");
				Show("GameOver");
			}
			else {
				GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
				GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
				GameObject.Find("GameOver").renderer.material.mainTexture = (Texture)Resources.Load("Draw_bg");
				Show("GameOver");
			}
		}
		else if(gameCounter < 5 || (!player_won && !ai_won && gameCounter < 6)) {
			Debug.LogWarning("No one won!");
			
			resetting = true;
			reset_delay = Time.time;
		}
	}
	
	/// <summary>
	/// Alternates the starting side and the symbols each round, so the side that starts always
	/// plays the O texture. It clears both boards and their counters, then advances the round
	/// number.
	/// </summary>
	private void ResetBoard() {
		resetting = false;
		Debug.LogWarning("Game Over! Game: " + gameCounter);
		
		fullBoxNo = 0;
		fullBoxNo_B = 0;
		
		// The player started the last round, so the CPU starts this one with O. Setting time_delay
		// makes Update run AITurn 2 s from now.
		if(is_player_first) {
			is_player_first = false;
			player_tex = tex_x;
			ai_tex = tex_o;
			
			for (int i = 0;i < is_box_full.Length; i++) {
				GameObject.Find("Box " + i).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
				// Resetting the offset and scale undoes the enlarged highlight that checkWinner
				// applies to winning cells.
				GameObject.Find("Box " + i).renderer.material.mainTextureOffset = new Vector2(0.0f, 0.0f);
				GameObject.Find("Box " + i).renderer.material.mainTextureScale = new Vector2(1.0f, 1.0f);
				
				is_box_full[i] = false;
				player_box[i] = false;
				ai_box[i] = false;
				
				GameObject.Find("BoxB " + i).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
				GameObject.Find("BoxB " + i).renderer.material.mainTextureOffset = new Vector2(0.0f, 0.0f);
				GameObject.Find("BoxB " + i).renderer.material.mainTextureScale = new Vector2(1.0f, 1.0f);
				
				is_box_full_B[i] = false;
				player_box_B[i] = false;
				ai_box_B[i] = false;
			}
			
			is_AI_turn = true;
			time_delay = Time.time;
		}
		else {
			is_player_first = true;
			player_tex = tex_o;
			ai_tex = tex_x;
			
			for (int i = 0;i < is_box_full.Length; i++) {
				GameObject.Find("Box " + i).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
				GameObject.Find("Box " + i).renderer.material.mainTextureOffset = new Vector2(0.0f, 0.0f);
				GameObject.Find("Box " + i).renderer.material.mainTextureScale = new Vector2(1.0f, 1.0f);
				
				is_box_full[i] = false;
				player_box[i] = false;
				ai_box[i] = false;
				
				GameObject.Find("BoxB " + i).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
				GameObject.Find("BoxB " + i).renderer.material.mainTextureOffset = new Vector2(0.0f, 0.0f);
				GameObject.Find("BoxB " + i).renderer.material.mainTextureScale = new Vector2(1.0f, 1.0f);
				
				is_box_full_B[i] = false;
				player_box_B[i] = false;
				ai_box_B[i] = false;
			}
		
			is_AI_turn = false;
			is_player_turn = true;
		}
		
		// Advanced after the boards are cleared. For example, the reset after round 1 labels the
		// next round "Round 2".
		gameCounter++;
		
		player_won = false;
		ai_won = false;
		
		GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = "Round " + gameCounter;
	}
	
	/// <summary>
	/// Performs the CPU's move. It asks the chooser for a cell, may teleport or swap it as in
	/// playerTurn with the roles reversed, writes the result into the board state, then checks for
	/// a win or hands the turn back.
	/// </summary>
	private void AITurn() {
		Debug.LogWarning("==========================================");
		bool using_B_Board = false;
		bool do_weird = false;
		bool weird_swap = false;
		
		GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "";
		
		// Values 50 to 99 out of 0 to 99, so a random effect happens on half of the moves.
		if(Random.Range(0,100) > 49) {
			do_weird = true;
		}
		
		// The chooser receives the full state of both boards, so it can pick a cell on either
		// board.
		int boxNo = AIScript_Twins.AIChoice_Hard(is_box_full, 
			ai_box, player_box, is_box_full_B, ai_box_B, player_box_B);
		
		// For example, 43 becomes cell 3 of the B board; any other value but 500 is taken as an
		// A-board index.
		if(boxNo > 30 && boxNo < 50) {
			using_B_Board = true;
			boxNo -= 40;
			Vector3 pos = GameObject.Find("BoxB " + boxNo).transform.position;
			Instantiate(Resources.Load("Sparkles"), new Vector3(pos.x, pos.y, 15.0f), Quaternion.Euler (0,180,-35));
		}
		else if(boxNo != 500) {
			Vector3 pos = GameObject.Find("Box " + boxNo).transform.position;
			Instantiate(Resources.Load("Sparkles"), new Vector3(pos.x, pos.y, 15.0f), Quaternion.Euler (0,180,-35));
		}
		
		// A result of 500 means no move: no board state, flag or text changes.
		if(boxNo != 500) {
			if(do_weird) {
				// The roll splits into 0 to 32 for a teleport to the other board and 34 to 65 for
				// a swap. Exactly 33 and 66 to 99 fall to the same-board random teleport.
				int randNum = Random.Range(0,100);
				
				if(randNum < 33) {
					GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "The CPU's piece was teleported to the other board!";
					Debug.LogWarning("Teleported to next Board");
					
					// A teleported piece is also swapped to the player on a roll below 33 out of
					// 100.
					if(Random.Range(0,100) < 33) {
						GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "The CPU's piece was teleported and swapped!";
						weird_swap = true; 
					}
					
					// The piece moves to the same index on the other board when that cell is
					// empty. For example, B cell 4 becomes A cell 4 if A cell 4 is free.
					if(using_B_Board && !is_box_full[boxNo]) {
						using_B_Board = false;
					}
					else if(using_B_Board && is_box_full[boxNo] && fullBoxNo < 9) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(!is_box_full[i]) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							using_B_Board = false;
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
						}
					}
					else if(using_B_Board && fullBoxNo == 9) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(player_box[i]) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							using_B_Board = false;
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
							
							GameObject.Find("Box " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
							GameObject.Find("Box " + boxNo).renderer.material.mainTextureOffset = new Vector2(0.0f, 0.0f);
							GameObject.Find("Box " + boxNo).renderer.material.mainTextureScale = new Vector2(1.0f, 1.0f);
							
							is_box_full[boxNo] = false;
							player_box[boxNo] = false;
							ai_box[boxNo] = false;
							fullBoxNo--;
						}
					}
					else if(!using_B_Board && !is_box_full_B[boxNo]) {
						using_B_Board = true;
					}
					else if(!using_B_Board && is_box_full_B[boxNo] && fullBoxNo_B < 9) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(!is_box_full_B[i]) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							using_B_Board = true;
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
						}
					}
					else if(!using_B_Board && fullBoxNo_B == 9) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(player_box_B[i]) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							using_B_Board = true;
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
							
							GameObject.Find("BoxB " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
							GameObject.Find("BoxB " + boxNo).renderer.material.mainTextureOffset = new Vector2(0.0f, 0.0f);
							GameObject.Find("BoxB " + boxNo).renderer.material.mainTextureScale = new Vector2(1.0f, 1.0f);
							
							is_box_full_B[boxNo] = false;
							player_box_B[boxNo] = false;
							ai_box_B[boxNo] = false;
							fullBoxNo_B--;
						}
					}
				}
				else if(randNum > 33 && randNum < 66) {
					GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "The CPU's piece was swapped to yours!";
					weird_swap = true;
				}
				else {
					GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "The CPU's piece was teleported randomly!";
					Debug.LogWarning("Teleported to random position");
					
					// A same-board random teleport with fewer than 8 filled cells picks any empty
					// cell except the chosen one. With 8 filled, a random player piece on that
					// board is evicted and its cell taken instead.
					if(using_B_Board && fullBoxNo_B < 8) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(!is_box_full_B[i] && boxNo != i) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
						}
					}
					else if(using_B_Board && fullBoxNo_B == 8) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(player_box_B[i]) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
							
							GameObject.Find("BoxB " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
							GameObject.Find("BoxB " + boxNo).renderer.material.mainTextureOffset = new Vector2(0.0f, 0.0f);
							GameObject.Find("BoxB " + boxNo).renderer.material.mainTextureScale = new Vector2(1.0f, 1.0f);
							
							is_box_full_B[boxNo] = false;
							player_box_B[boxNo] = false;
							ai_box_B[boxNo] = false;
							fullBoxNo_B--;
						}
					}
					else if(!using_B_Board && fullBoxNo < 8) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(!is_box_full[i]) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
						}
					}
					else if(!using_B_Board && fullBoxNo == 8) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(player_box[i]) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
							
							GameObject.Find("Box " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
							GameObject.Find("Box " + boxNo).renderer.material.mainTextureOffset = new Vector2(0.0f, 0.0f);
							GameObject.Find("Box " + boxNo).renderer.material.mainTextureScale = new Vector2(1.0f, 1.0f);
							
							is_box_full[boxNo] = false;
							player_box[boxNo] = false;
							ai_box[boxNo] = false;
							fullBoxNo--;
						}
					}
				}
			}

			// Exactly one clip plays: the CPU's symbol sound for a plain move, teleport for a
			// random effect without a swap, and the swap clip when the piece changes sides.
			if(ai_tex == tex_o && !do_weird && !weird_swap) {
				audio.PlayOneShot(oSound);
			}
			else if(ai_tex == tex_x && !do_weird && !weird_swap) {
				audio.PlayOneShot(xSound);
			}
			else if(do_weird && !weird_swap) {
				audio.PlayOneShot(teleport);
			}
			else if(do_weird && weird_swap) {
				audio.PlayOneShot(transform);
			}

			// Four outcomes follow from which board is used and whether a swap happened. A swapped
			// piece is written as the player's, with the player's owner flag and texture, so it
			// counts toward the player's lines.
			if(!using_B_Board && !weird_swap) {
				is_box_full[boxNo] = true;
				ai_box[boxNo] = true;

				GameObject.Find("Box " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load(ai_tex);
				fullBoxNo++;
				
				Debug.LogWarning("fullBox: " + fullBoxNo);
			}
			else if(using_B_Board && !weird_swap) {
				is_box_full_B[boxNo] = true;
				ai_box_B[boxNo] = true;
				
				GameObject.Find("BoxB " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load(ai_tex);
				fullBoxNo_B++;
				
				Debug.LogWarning("fullBox B: " + fullBoxNo_B);
			}
			else if(using_B_Board && weird_swap) {
				Debug.LogWarning("Switched Sides");
				is_box_full_B[boxNo] = true;
				player_box_B[boxNo] = true;
				
				GameObject.Find("BoxB " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load(player_tex);
				fullBoxNo_B++;
				
				Debug.LogWarning("fullBox B: " + fullBoxNo_B);
			}
			else if(!using_B_Board) {
				if(weird_swap) {
					Debug.LogWarning("Switched Sides");
					is_box_full[boxNo] = true;
					player_box[boxNo] = true;
					
					GameObject.Find("Box " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load(player_tex);
					fullBoxNo++;
					
					Debug.LogWarning("fullBox: " + fullBoxNo);
				}
			}
			
			// A win goes straight to gameOver; otherwise control returns to the player while either
			// board has space. When both boards fill without a win, the round ends here, as after
			// the player's move.
			if(checkWinner()) {
				Debug.LogWarning("winner!");
				gameOver();
			}
			else if(fullBoxNo < 9 || fullBoxNo_B < 9) {
				is_player_turn = true;
			}
			else {
				gameOver();
			}
			
			// Cleared after every real move, so Update stops calling AITurn until playerTurn arms
			// it again.
			is_AI_turn = false;
		}
	}
	
	/// <summary>
	/// Tests for a line in a fixed order: CPU on A, CPU on B, player on A, then player on B. The
	/// first match returns. If a swap gives both sides a line at once, the CPU is credited. The
	/// three winning cells get the blue variant of the winner's texture, drawn with a smaller scale
	/// and offset that ResetBoard or an eviction later reset.
	/// </summary>
	private bool checkWinner() {
		if(AIScript.checkWin(ai_box, out winners)) {
			string winning_tex = "";
			
			if(ai_tex == tex_o) winning_tex = "X k O/blue o";
			else if(ai_tex == tex_x) winning_tex = "X k O/blue x";
			
			GameObject.Find("Box " + winners[0]).renderer.material.mainTexture = (Texture)Resources.Load(winning_tex);
			GameObject.Find("Box " + winners[0]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
			GameObject.Find("Box " + winners[0]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
			
			GameObject.Find("Box " + winners[1]).renderer.material.mainTexture = (Texture)Resources.Load(winning_tex);
			GameObject.Find("Box " + winners[1]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
			GameObject.Find("Box " + winners[1]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
			
			GameObject.Find("Box " + winners[2]).renderer.material.mainTexture = (Texture)Resources.Load(winning_tex);
			GameObject.Find("Box " + winners[2]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
			GameObject.Find("Box " + winners[2]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
			
			ai_won = true;
			
			return true;
		}
		else if(AIScript.checkWin(ai_box_B, out winners)) {
			string winning_tex = "";
			
			if(ai_tex == tex_o) winning_tex = "X k O/blue o";
			else if(ai_tex == tex_x) winning_tex = "X k O/blue x";
			
			GameObject.Find("BoxB " + winners[0]).renderer.material.mainTexture = (Texture)Resources.Load(winning_tex);
			GameObject.Find("BoxB " + winners[0]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
			GameObject.Find("BoxB " + winners[0]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
			
			GameObject.Find("BoxB " + winners[1]).renderer.material.mainTexture = (Texture)Resources.Load(winning_tex);
			GameObject.Find("BoxB " + winners[1]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
			GameObject.Find("BoxB " + winners[1]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
			
			GameObject.Find("BoxB " + winners[2]).renderer.material.mainTexture = (Texture)Resources.Load(winning_tex);
			GameObject.Find("BoxB " + winners[2]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
			GameObject.Find("BoxB " + winners[2]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
			
			ai_won = true;
			
			return true;
		}
		else if(AIScript.checkWin(player_box, out winners)) {
			string winning_tex = "";
			
			if(player_tex == tex_o) winning_tex = "X k O/blue o";
			else if(player_tex == tex_x) winning_tex = "X k O/blue x";
			
			GameObject.Find("Box " + winners[0]).renderer.material.mainTexture = (Texture)Resources.Load(winning_tex);
			GameObject.Find("Box " + winners[0]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
			GameObject.Find("Box " + winners[0]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
			
			GameObject.Find("Box " + winners[1]).renderer.material.mainTexture = (Texture)Resources.Load(winning_tex);
			GameObject.Find("Box " + winners[1]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
			GameObject.Find("Box " + winners[1]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
			
			GameObject.Find("Box " + winners[2]).renderer.material.mainTexture = (Texture)Resources.Load(winning_tex);
			GameObject.Find("Box " + winners[2]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
			GameObject.Find("Box " + winners[2]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
			
			// The player-win branches also clear is_AI_turn so that Update does not start a CPU
			// move after the round is won.
			is_AI_turn = false;
			player_won = true;
			
			return true;
		}
		else if(AIScript.checkWin(player_box_B, out winners)) {
			string winning_tex = "";
			
			if(player_tex == tex_o) winning_tex = "X k O/blue o";
			else if(player_tex == tex_x) winning_tex = "X k O/blue x";
			
			GameObject.Find("BoxB " + winners[0]).renderer.material.mainTexture = (Texture)Resources.Load(winning_tex);
			GameObject.Find("BoxB " + winners[0]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
			GameObject.Find("BoxB " + winners[0]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
			
			GameObject.Find("BoxB " + winners[1]).renderer.material.mainTexture = (Texture)Resources.Load(winning_tex);
			GameObject.Find("BoxB " + winners[1]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
			GameObject.Find("BoxB " + winners[1]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
			
			GameObject.Find("BoxB " + winners[2]).renderer.material.mainTexture = (Texture)Resources.Load(winning_tex);
			GameObject.Find("BoxB " + winners[2]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
			GameObject.Find("BoxB " + winners[2]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
			
			is_AI_turn = false;
			player_won = true;
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Performs the player's move on an empty cell, reached only through ButtonClick on the
	/// player's turn. It may apply the same random effects as AITurn, places the piece, then ends
	/// the round or arms the CPU's turn.
	/// </summary>
	private void playerTurn(int boxNo, bool using_B_Board) {
		Debug.LogWarning("==========================================");
		GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "";
		
		bool weird_stuff = false;
		bool weird_swap = false;
		
		// Same 50-in-100 chance of a random effect as the CPU gets.
		if(Random.Range(0,100) > 49) {
			Debug.LogWarning("Do weird = true");
			weird_stuff = true;
		}
		
		// Board-A click: the effects below can move the piece to board B or to another A cell
		// before it is placed.
		if(using_B_Board == false) { //Player used non-B Board
			Debug.LogWarning("Not Using B Board");
			
			Vector3 pos = GameObject.Find("Box " + boxNo).transform.position;
			Instantiate(Resources.Load("Sparkles"), new Vector3(pos.x, pos.y, 15.0f), Quaternion.Euler (0,180,-35));
			
			if(weird_stuff) {
				Debug.LogWarning("Doing weird stuff");
				
				int randNum = Random.Range(0,100);
				
				// Same split as in AITurn: 0 to 32 other board, 34 to 65 swap, 33 and 66 to 99
				// random same-board teleport.
				if(randNum < 33) {
					GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "Your piece was teleported to the other board!";
					Debug.LogWarning("Teleported to next Board");
					
					if(Random.Range(0,100) < 33) {
						GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "Your piece was teleported and swapped!";
						weird_swap = true; 
					}
				
					// The mirrored B cell is used when it is free. Otherwise a random empty B cell
					// is used, or, when B is full, a random CPU piece on B is evicted.
					if(!is_box_full_B[boxNo]) {
						using_B_Board = true;
					}
					else if(is_box_full_B[boxNo] && fullBoxNo_B < 9) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(!is_box_full_B[i]) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							using_B_Board = true;
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
						}
					}
					else if(fullBoxNo_B == 9) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(ai_box_B[i]) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							using_B_Board = true;
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
							
							GameObject.Find("BoxB " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
							GameObject.Find("BoxB " + boxNo).renderer.material.mainTextureOffset = new Vector2(0.0f, 0.0f);
							GameObject.Find("BoxB " + boxNo).renderer.material.mainTextureScale = new Vector2(1.0f, 1.0f);
							
							is_box_full_B[boxNo] = false;
							player_box_B[boxNo] = false;
							ai_box_B[boxNo] = false;
							fullBoxNo_B--;
						}
					}
				}
				else if(randNum > 33 && randNum < 66) {
					GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "Your piece was swapped to the CPU's!";
					weird_swap = true;
				}
				else {
					GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "Your piece was teleported randomly!";
					Debug.LogWarning("Teleported to random position");
					
					// The clicked cell is always empty, so with 8 filled cells on A it is the only
					// free one. In that case a random CPU piece on A is evicted and its cell
					// taken, and the clicked cell stays empty.
					if(fullBoxNo < 8) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(!is_box_full[i] && boxNo != i) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
						}
					}
					else if(fullBoxNo == 8) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(ai_box[i]) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
							
							GameObject.Find("Box " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
							GameObject.Find("Box " + boxNo).renderer.material.mainTextureOffset = new Vector2(0.0f, 0.0f);
							GameObject.Find("Box " + boxNo).renderer.material.mainTextureScale = new Vector2(1.0f, 1.0f);
							
							is_box_full[boxNo] = false;
							player_box[boxNo] = false;
							ai_box[boxNo] = false;
							fullBoxNo--;
						}
					}
				}
			}
			
			// The move goes ahead while either board has space, and the AI is scheduled while
			// either board still has space after it.
			if(!(using_B_Board ? is_box_full_B[boxNo] : is_box_full[boxNo]) && is_player_turn && (fullBoxNo < 9 || fullBoxNo_B < 9)) {	
				// The O check and the X chain are separate statements, but their conditions
				// exclude each other, so at most one clip plays per move.
				if(player_tex == tex_o && !weird_stuff && !weird_swap) {
					audio.PlayOneShot(oSound);
				}
				if(player_tex == tex_x && !weird_stuff && !weird_swap) {
					audio.PlayOneShot(xSound);
				}
				else if(weird_stuff && !weird_swap) {
					audio.PlayOneShot(teleport);
				}
				else if(weird_stuff) {
					if(weird_swap) {
						audio.PlayOneShot(transform);
					}
				}
				
				// A swapped piece goes into the CPU's arrays with the CPU's texture, so it counts
				// toward the CPU's lines.
				if(using_B_Board && !weird_swap) {
					is_box_full_B[boxNo] = true;
					player_box_B[boxNo] = true;
					
					GameObject.Find("BoxB " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load(player_tex);
					fullBoxNo_B++;
					
					Debug.LogWarning("fullBox B: " + fullBoxNo_B);
				}
				else if(!using_B_Board && !weird_swap) {
					is_box_full[boxNo] = true;
					player_box[boxNo] = true;

					GameObject.Find("Box " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load(player_tex);
					fullBoxNo++;
					
					Debug.LogWarning("fullBox: " + fullBoxNo);
				}
				else if(using_B_Board && weird_swap) {
					Debug.LogWarning("Switched Sides");
					is_box_full_B[boxNo] = true;
					ai_box_B[boxNo] = true;
					
					GameObject.Find("BoxB " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load(ai_tex);
					fullBoxNo_B++;
					
					Debug.LogWarning("fullBox B: " + fullBoxNo_B);
				}
				else if(!using_B_Board) {
					if(weird_swap) {
						Debug.LogWarning("Switched Sides");
						is_box_full[boxNo] = true;
						ai_box[boxNo] = true;
						
						GameObject.Find("Box " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load(ai_tex);
						fullBoxNo++;
						
						Debug.LogWarning("fullBox: " + fullBoxNo);
					}
				}
				
				// The turn flag is cleared before the win check, so clicks during the CPU's delay
				// are ignored by ButtonClick.
				is_player_turn = false;
				
				if(checkWinner()) {
					gameOver();
				}
				else if(fullBoxNo < 9 || fullBoxNo_B < 9){
					// Stamping time_delay now makes Update call AITurn between 2 and 3 seconds
					// later.
					is_AI_turn = true;
					time_delay = Time.time;
				}
				else {
					is_player_turn = false;
					is_AI_turn = false;
					gameOver();
				}
			}
		}
		else { //Player used B Board
			Debug.LogWarning("Using B Board");
			
			Vector3 pos = GameObject.Find("BoxB " + boxNo).transform.position;
			Instantiate(Resources.Load("Sparkles"), new Vector3(pos.x, pos.y, 15.0f), Quaternion.Euler (0,180,-35));
			
			if(weird_stuff) {
				Debug.LogWarning("B Board & Weird stuff");
				
				int randNum = Random.Range(0,100);
				
				if(randNum < 33) {
					GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "Your piece was teleported to the other board!";
					Debug.LogWarning("Teleported to next Board");
					
					if(Random.Range(0,100) < 33) {
						GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "Your piece was teleported and swapped!";
						weird_swap = true; 
					}
				
					// The mirrored A cell is tried first, then any empty A cell, and finally, when
					// A is full, a random CPU piece on A is evicted.
					if(!is_box_full[boxNo]) {
						using_B_Board = false;
					}
					else if(is_box_full[boxNo] && fullBoxNo < 9) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(!is_box_full[i]) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							using_B_Board = false;
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
						}
					}
					else if(fullBoxNo == 9) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(ai_box[i]) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							using_B_Board = false;
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
							
							GameObject.Find("Box " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
							GameObject.Find("Box " + boxNo).renderer.material.mainTextureOffset = new Vector2(0.0f, 0.0f);
							GameObject.Find("Box " + boxNo).renderer.material.mainTextureScale = new Vector2(1.0f, 1.0f);
							
							is_box_full[boxNo] = false;
							player_box[boxNo] = false;
							ai_box[boxNo] = false;
							fullBoxNo--;
						}
					}
				}
				else if(randNum > 33 && randNum < 66) {
					GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "Your piece was swapped to the CPU's!";
					weird_swap = true;
				}
				else {
					GameObject.Find("DescriptionTxt").GetComponent<TextMesh>().text = "Your piece was randomly teleported!";
					Debug.LogWarning("Teleported to random position");
					
					// A random teleport stays on B. With 8 filled cells, the clicked cell is the
					// only free one, so a CPU piece on B is evicted instead.
					if(fullBoxNo_B < 8) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(!is_box_full_B[i] && boxNo != i) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
						}
					}
					else if(fullBoxNo_B == 8) {
						List<int> available_boxes = new List<int>();
						
						for(int i = 0; i < 9; i++) {
							if(ai_box_B[i]) {available_boxes.Add(i);}
						}
						if(available_boxes.Count > 0) {
							boxNo = available_boxes[Random.Range(0, available_boxes.Count)];
							
							GameObject.Find("BoxB " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
							GameObject.Find("BoxB " + boxNo).renderer.material.mainTextureOffset = new Vector2(0.0f, 0.0f);
							GameObject.Find("BoxB " + boxNo).renderer.material.mainTextureScale = new Vector2(1.0f, 1.0f);
							
							is_box_full_B[boxNo] = false;
							player_box_B[boxNo] = false;
							ai_box_B[boxNo] = false;
							fullBoxNo_B--;
						}
					}
				}
			}
			
			// Same guard as the board-A path: the move goes ahead, and the AI gets a turn, while
			// either board has space.
			if(!(using_B_Board ? is_box_full_B[boxNo] : is_box_full[boxNo]) && is_player_turn && (fullBoxNo < 9 || fullBoxNo_B < 9)) {	
				if(player_tex == tex_o && !weird_stuff && !weird_swap) {
					audio.PlayOneShot(oSound);
				}
				if(player_tex == tex_x && !weird_stuff && !weird_swap) {
					audio.PlayOneShot(xSound);
				}
				else if(weird_stuff && !weird_swap) {
					audio.PlayOneShot(teleport);
				}
				else if(weird_stuff) {
					if(weird_swap) {
						audio.PlayOneShot(transform);
					}
				}
				
				if(using_B_Board && !weird_swap) {
					is_box_full_B[boxNo] = true;
					player_box_B[boxNo] = true;
					
					GameObject.Find("BoxB " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load(player_tex);
					fullBoxNo_B++;
					
					Debug.LogWarning("fullBox B: " + fullBoxNo_B);
				}
				else if(!using_B_Board && !weird_swap) {
					is_box_full[boxNo] = true;
					player_box[boxNo] = true;

					GameObject.Find("Box " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load(player_tex);
					fullBoxNo++;
					
					Debug.LogWarning("fullBox: " + fullBoxNo);
				}
				else if(using_B_Board && weird_swap) {
					Debug.LogWarning("Switched Sides");
					is_box_full_B[boxNo] = true;
					ai_box_B[boxNo] = true;
					
					GameObject.Find("BoxB " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load(ai_tex);
					fullBoxNo_B++;
					
					Debug.LogWarning("fullBox B: " + fullBoxNo_B);
				}
				else if(!using_B_Board) {
					if(weird_swap) {
						Debug.LogWarning("Switched Sides");
						is_box_full[boxNo] = true;
						ai_box[boxNo] = true;
						
						GameObject.Find("Box " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load(ai_tex);
						fullBoxNo++;
						
						Debug.LogWarning("fullBox: " + fullBoxNo);
					}
				}
				
				is_player_turn = false;
				
				if(checkWinner()) {
					gameOver();
				}
				else if(fullBoxNo < 9 || fullBoxNo_B < 9) {
					is_AI_turn = true;
					time_delay = Time.time;
				}
				else {
					is_player_turn = false;
					is_AI_turn = false;
					gameOver();
				}
			}
		}
	}
	
	/// <summary>
	/// Handles clicks by sender name. A cell name such as "Box 4" splits on its space into a prefix
	/// and the index 4, which selects the board and the cell.
	/// </summary>
	private void ButtonClick(string senderName) {
		string[] split = senderName.Split(' ');
		if(senderName == "SoundBtn") {
			// Toggles the stored preference between 1 (on) and 0 (muted) and starts or stops the
			// background audio to match. With no stored key the first press mutes, because a
			// missing key counts as sound on.
			if(PlayerPrefs.HasKey("sound")){
				if(PlayerPrefs.GetInt("sound") == 0){
					PlayerPrefs.SetInt("sound", 1);
					GameObject.Find("SoundBtn").renderer.material.mainTexture = (Texture)Resources.Load("mute off");
					audio.Play();
				}
				else if(PlayerPrefs.GetInt("sound") == 1){
					PlayerPrefs.SetInt("sound", 0);
					GameObject.Find("SoundBtn").renderer.material.mainTexture = (Texture)Resources.Load("mute on");
					audio.Stop();
				}
			}
			else{
				PlayerPrefs.SetInt("sound", 0);
				GameObject.Find("SoundBtn").renderer.material.mainTexture = (Texture)Resources.Load("mute on");
				audio.Stop();
			}
		}
		else if(senderName == "ExitBtn") {
			audio.PlayOneShot(buttonSound);
			Application.Quit();
		}
		else if(senderName == "info") {
			audio.PlayOneShot(buttonSound);
			// Flips between the two help pages each time the info object is pressed.
			if(helpTexture == 0) {
				helpTexture = 1;
				GameObject.Find("info").renderer.material.mainTexture = (Texture)Resources.Load("Help screens/Help_screens_the twin mode2");
			}
			else if(helpTexture == 1) {
				helpTexture = 0;
				GameObject.Find("info").renderer.material.mainTexture = (Texture)Resources.Load("Help screens/Help_screens_the twin mode1");
			}
		}
		else if(split[0] == "Box" && is_player_turn && !is_box_full[int.Parse(split[1])]) {
			playerTurn(int.Parse(split[1]), false);
		}
		else if(split[0] == "BoxB" && is_player_turn && !is_box_full_B[int.Parse(split[1])]) {
			playerTurn(int.Parse(split[1]), true);
		}
		else {
			audio.PlayOneShot(buttonSound);
		}
	}
}
