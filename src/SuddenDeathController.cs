/*
 * Runs a tic-tac-toe match in which a full board with no line does not end the round: the four
 * oldest marks are wiped and play goes on. Three parallel bool arrays track the nine boxes, and
 * the firstChoices list records the order of moves so the oldest can be found. playerTurn and
 * AITurn place marks and call gameOver on a line or a full board. gameOver either clears the
 * oldest four, schedules ResetBoard through Update's timed window, or ends the match. AI moves and
 * board resets both wait about two seconds, timed from time_delay and reset_delay.
 */
using UnityEngine;

using System.Collections.Generic;

public class SuddenDeathController : MonoBehaviour {
	
	/// <summary>
	/// Index i stands for the object named "Box i"; a box is full when either side owns it, so
	/// is_box_full[i] stays equal to player_box[i] or ai_box[i].
	/// </summary>
	private bool[] is_box_full = new bool[9];
	private bool[] player_box = new bool[9];
	private bool[] ai_box = new bool[9];
	
	bool is_AI_turn = false;
	bool is_player_turn= true;
	
	string tex_x;
	string tex_o;
	string player_tex;
	string ai_tex;
	
	public AudioClip xSound, oSound, boomSound, buttonSound;
	
	bool is_player_first = true;
	
	/// <summary>
	/// Count of marks now on the board, kept equal to firstChoices.Count: each move adds one to
	/// both, and a clear leaves five in both.
	/// </summary>
	int fullBoxNo = 0;
	
	float time_delay;
	float reset_delay;
	
	/// <summary>
	/// Current round, starting at 1 and raised once per ResetBoard; round 5 is the last in which a
	/// won round ends the match on points.
	/// </summary>
	int gameCounter = 1;
	
	bool resetting = false;
	bool player_won;
	/// <summary>
	/// Says who made the most recent move, so that after a clear the side that did not fill the
	/// board moves next.
	/// </summary>
	bool player_had_last_turn = true;
	bool ai_won;
	
	/// <summary>
	/// Filled by AIScript.checkWin with the three box indices of the winning line, which are then
	/// redrawn in blue.
	/// </summary>
	int[] winners = new int[3];
	
	int[] score;
	int ai_difficulty;
	
	/// <summary>
	/// Box indices in the order they were played; index 0 is the oldest mark still on the board.
	/// </summary>
	List<int> firstChoices;
	
	// 1 = info_off | 0 = info_on
	int helpTexture = 0;
	
	/// <summary>
	/// Sets the named object's y rotation back to 0; the GameOver panel is only turned to -180 by
	/// Show and never turned back here.
	/// </summary>
	void Hide(string name){
		Vector3 temp = GameObject.Find (name).transform.eulerAngles;
		temp.y = 0;
		GameObject.Find (name).transform.eulerAngles = temp;
	}
	
	/// <summary>
	/// Turns the named object to -180 degrees around y, which is how the GameOver panel is brought
	/// into view.
	/// </summary>
	void Show(string name){
		Vector3 temp = GameObject.Find (name).transform.eulerAngles;
		temp.y = -180;
		GameObject.Find (name).transform.eulerAngles = temp;
	}
	
	// Use this for initialization
	void Start () {
		// A stored sound value of 0 means muted, so the button shows "mute on" and the looping
		// audio is stopped before play starts.
		Camera.mainCamera.aspect = 1.5f;
		if(PlayerPrefs.HasKey("sound")){
			if(PlayerPrefs.GetInt("sound") == 0){
				GameObject.Find("SoundBtn").renderer.material.mainTexture = (Texture)Resources.Load("mute on");
				audio.Stop();
			}
		}
		
		// Random.Range with int bounds excludes the upper bound, so this yields 1 (Medium) or 2
		// (Hard).
		ai_difficulty = Random.Range (1, 3);
		
		if(ai_difficulty == 1){
			Debug.LogWarning("Medium AI");
		}
		else if(ai_difficulty == 2){
			Debug.LogWarning("Hard AI");
		}
		
		score = new int[2];
		
		score[0] = 0;
		score[1] = 0;
		
		// hide the player round score
		GameObject.Find("scorePlayer").GetComponent<TextMesh>().text = "-";
		GameObject.Find("scoreCPU").GetComponent<TextMesh>().text = "-";
		
		GameObject.Find("scorePlayer2").GetComponent<TextMesh>().text = "-";
		GameObject.Find("scoreCPU2").GetComponent<TextMesh>().text = "-";
		
		// setting the colors of the scoring values
		GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().renderer.material.color = Color.yellow; 
		GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().renderer.material.color = Color.yellow; 
		GameObject.Find("RoundTxt").GetComponent<TextMesh>().renderer.material.color = Color.yellow; 
		
		GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = string.Empty;
		GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = string.Empty;
		
		
		time_delay = 0;
		reset_delay = 0;
		
		// The player starts the first round with tex_o; ResetBoard swaps the two marks whenever
		// the starting side changes.
		tex_o = "X k O/o";
		tex_x = "X k O/x";
		
		player_tex = tex_o;
		ai_tex = tex_x;
		
		firstChoices = new List<int>();
		
		// The arrays begin all false already, but this restates the empty board before any move is
		// accepted.
		for(int i=0; i<is_box_full.Length; i++){
			
			is_box_full[i] = false;
			
			player_box[i] = false;
			ai_box[i] = false;
			
		}
	}
	
	void Update () {
		
		if(Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel("levelSelect");
			return;
		}
		
		// Catches a full board with no winner in rounds 1 to 4. The guard on resetting stops it
		// from repeating while a reset is pending, and the won flags keep out a winning last move,
		// which gameOver has already scored.
		if(fullBoxNo == 9 && !resetting && !player_won && !ai_won && gameCounter < 5) {
			gameOver();
		}
		
		// The AI moves once, between two and three seconds after time_delay; AITurn clears
		// is_AI_turn, so later frames in the same window do nothing. A frame later than three
		// seconds would miss the window.
		if(Time.time - time_delay >= 2 && Time.time - time_delay < 3 && is_AI_turn){
			
			Debug.LogWarning("AI is Playing!");
			
			AITurn ();
		}
		
		// ResetBoard sets resetting to false at once, so a reset runs only once per scheduled
		// window.
		if(Time.time - reset_delay >= 2 && Time.time - reset_delay < 3 && resetting){
			Debug.LogWarning ("Resetting Board!");
			ResetBoard();
		}
		
	}
	
	
	
	/// <summary>
	/// Turns a round-win count into tally marks, so 2 becomes "II"; any value outside 0 to 3 shows
	/// "-".
	/// </summary>
	string getScoreText(int scoreNumber){
		if(scoreNumber == 0) return "-";
		if(scoreNumber == 1) return "I";
		if(scoreNumber == 2) return "II";
		if(scoreNumber == 3) return "III";
		
		return "-";
	}
	
	/// <summary>
	/// Requires firstChoices to hold nine entries, which holds when fullBoxNo is 9. For example,
	/// with moves [4,0,8,2,6,1,3,5,7] it explodes and empties 4, 0, 8 and 2 and leaves [6,1,3,5,7].
	/// </summary>
	void clearOldestFour () {
		audio.PlayOneShot (boomSound);
		
		Vector3 temp;
		
		for(int i=0; i<4; i++){
			temp = GameObject.Find("Box "+firstChoices[i]).transform.position;
			Instantiate(Resources.Load ("Explosion"), new Vector3 (temp.x, temp.y, 15), Quaternion.Euler(0, 180, -25));
		}
		
		GameObject.Find("Box "+firstChoices[0]).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
		GameObject.Find("Box "+firstChoices[1]).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
		GameObject.Find("Box "+firstChoices[2]).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
		GameObject.Find("Box "+firstChoices[3]).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
		
		is_box_full[firstChoices[0]] = false;
		is_box_full[firstChoices[1]] = false;
		is_box_full[firstChoices[2]] = false;
		is_box_full[firstChoices[3]] = false;
		
		ai_box[firstChoices[0]] = false;
		ai_box[firstChoices[1]] = false;
		ai_box[firstChoices[2]] = false;
		ai_box[firstChoices[3]] = false;
		
		player_box[firstChoices[0]] = false;
		player_box[firstChoices[1]] = false;
		player_box[firstChoices[2]] = false;
		player_box[firstChoices[3]] = false;
		
		Debug.LogWarning(firstChoices[0]);
		Debug.LogWarning(firstChoices[1]);
		Debug.LogWarning(firstChoices[2]);
		Debug.LogWarning(firstChoices[3]);
		
		// Copies the five newest moves aside so the list can be rebuilt with them shifted to
		// indices 0 to 4.
		int[] remainingBoxes = new int[5];
		
		for(int i=4; i<9; i++){
			remainingBoxes[i-4] = firstChoices[i];
		}
		
		firstChoices.Clear();
		
		for(int i=0; i<5; i++){
			firstChoices.Add(remainingBoxes[i]);
		}
		
		// Five marks remain, matching the rebuilt list, so the next clear again happens after four
		// more moves.
		fullBoxNo = 5;
		
		// If the player filled the board, playerTurn had turned off both turns, so the AI is
		// scheduled here. If the AI filled it, AITurn had already handed the turn to the player.
		if(player_had_last_turn){
			is_AI_turn = true;
			time_delay = Time.time;
		}
		
	}
	
	/// <summary>
	/// Called after a winning move, or on a full board with no line. Scores a won round first, then
	/// takes the first matching outcome: a side at three wins, a clear of the oldest four, the
	/// final comparison after a win in round 5, or a timed reset.
	/// </summary>
	void gameOver(){
		if(player_won){
			score[0]++;
			GameObject.Find("scorePlayer").GetComponent<TextMesh>().text = getScoreText(score[0]);
			GameObject.Find("scorePlayer2").GetComponent<TextMesh>().text = getScoreText(score[0]);
		}
		else if(ai_won){
			score[1]++;
			GameObject.Find("scoreCPU").GetComponent<TextMesh>().text = getScoreText(score[1]);
			GameObject.Find("scoreCPU2").GetComponent<TextMesh>().text = getScoreText(score[1]);
		}
		
		
		
		// Three round wins end the match at once, in any round; both turn flags go false so no
		// more moves are taken.
		if(score[0]==3){
			is_AI_turn = false;
			is_player_turn = false;
			GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = string.Empty;
			
			GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
			GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
			Show ("GameOver");
		}
		else if(score[1]==3){
			is_AI_turn = false;
			is_player_turn = false;
			GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = string.Empty;
			
			GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
			GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
			GameObject.Find("GameOver").renderer.material.mainTexture = (Texture)Resources.Load ("You Lost_bg");
			Show ("GameOver");
		}
		else if(!player_won && !ai_won && fullBoxNo == 9){
			clearOldestFour();
		}
		else if((player_won || ai_won) && gameCounter == 5){
			is_AI_turn = false;
			is_player_turn = false;
			GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = string.Empty;
			
			if(score[0] > score[1]){
				GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
				GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
				Show ("GameOver");
			}
			else if(score[1] > score[0]){
				GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
				GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
				GameObject.Find("GameOver").renderer.material.mainTexture = (Texture)Resources.Load ("You Lost_bg");
				Show ("GameOver");
			}
			else{
				GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
				GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
				GameObject.Find("GameOver").renderer.material.mainTexture = (Texture)Resources.Load ("Draw_bg");
				Show ("GameOver");
			}
		}
		else if((gameCounter < 5) || (!player_won && !ai_won && gameCounter < 6)){
			resetting = true;
			reset_delay = Time.time ;
			
		}
		
	}
	
	/// <summary>
	/// Clears every box and its texture scaling, swaps which side starts, and moves on to the next
	/// round.
	/// </summary>
	void ResetBoard () {
		// Cleared first so Update stops calling this method and the full-board check can run again
		// in the new round.
		resetting = false;
		
		firstChoices.Clear();
		
		Debug.LogWarning("Game Over! Game: "+gameCounter);
		
		fullBoxNo = 0;
		
		// The player started this round, so the AI starts the next one, with the marks swapped,
		// after the usual two-second delay.
		if(is_player_first){
			is_player_first = false;
			player_tex = tex_x;
			ai_tex = tex_o;
			for(int i=0; i<is_box_full.Length; i++){
				GameObject.Find("Box "+i).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
				GameObject.Find("Box "+i).renderer.material.mainTextureOffset = new Vector2(0f, 0f);
				GameObject.Find("Box "+i).renderer.material.mainTextureScale = new Vector2(1, 1);
				is_box_full[i] = false;
				
				player_box[i] = false;
				ai_box[i] = false;
				
			}
			is_AI_turn = true;
			time_delay = Time.time;
			
		}
		else {
			
			/*Restart game var*/
			is_player_first = true;
			
			// The AI started this round, so the player starts the next one with tex_o and may move
			// at once.
			player_tex = tex_o;
			ai_tex = tex_x;
			
			for(int i=0; i<is_box_full.Length; i++){
				GameObject.Find("Box "+i).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty");
				GameObject.Find("Box "+i).renderer.material.mainTextureOffset = new Vector2(0f, 0f);
				GameObject.Find("Box "+i).renderer.material.mainTextureScale = new Vector2(1, 1);
				is_box_full[i] = false;
				
				player_box[i] = false;
				ai_box[i] = false;
				
			}
			
			is_AI_turn = false;
			is_player_turn = true;
		}
		
		// Raised after the new starting side is set, so RoundTxt shows the number of the round
		// about to be played.
		gameCounter++;
		
		player_won = false;
		ai_won = false;
		
		GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = "Round "+gameCounter;
	}
	
	/// <summary>
	/// Picks a box with the AI chosen in Start, plays it, and either ends the round on a line or
	/// hands the turn to the player.
	/// </summary>
	void AITurn () {
		
		int move = AIScript.AIChoice_Hard(is_box_full, ai_box, player_box);

		
		if(ai_difficulty == 1){
			move = AIScript.AIChoice_Medium(is_box_full, ai_box, player_box);
		}
		else{
			move = AIScript.AIChoice_Hard(is_box_full, ai_box, player_box);
		}
		
		// Any value other than 500 is played; on 500 the board and the turn flags stay as they
		// were.
		if(move != 500){
		
			Vector3 temp = GameObject.Find("Box "+move).transform.position;
			Instantiate(Resources.Load ("Sparkles"), new Vector3 (temp.x, temp.y, 15), Quaternion.Euler(0, 180, -35));
			
			if(ai_tex == tex_o) audio.PlayOneShot(oSound);
			else audio.PlayOneShot(xSound);
			
			player_had_last_turn = false;
			
			fullBoxNo++;
			firstChoices.Add(move);
			
			GameObject.Find("Box "+move).renderer.material.mainTexture = (Texture)Resources.Load(ai_tex);
			is_box_full[move] = true;
			ai_box[move] = true;
			is_AI_turn = false;
			
			// Only the AI's own boxes are checked, since only its move can have made a new line
			// here.
			if(AIScript.checkWin(ai_box, out winners)){
				
				string texWin = string.Empty;
				
				if(ai_tex == tex_o){
					texWin = "X k O/blue o";
				}
				else if(ai_tex == tex_x){
					texWin = "X k O/blue x";
				}
				
				GameObject.Find("Box "+winners[0]).renderer.material.mainTexture = (Texture)Resources.Load(texWin);
				GameObject.Find("Box "+winners[0]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
				GameObject.Find("Box "+winners[0]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
				GameObject.Find("Box "+winners[1]).renderer.material.mainTexture = (Texture)Resources.Load(texWin);
				GameObject.Find("Box "+winners[1]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
				GameObject.Find("Box "+winners[1]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
				GameObject.Find("Box "+winners[2]).renderer.material.mainTexture = (Texture)Resources.Load(texWin);
				GameObject.Find("Box "+winners[2]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
				GameObject.Find("Box "+winners[2]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
				
				ai_won = true;
				
				gameOver();
			}
			else{
				is_player_turn = true;
			}
		}
		
	}
	
	/// <summary>
	/// A move is accepted only on an empty box, on the player's turn, and while the board is not
	/// full; other clicks are ignored.
	/// </summary>
	void playerTurn(int boxNo){
		if(!is_box_full[boxNo] && is_player_turn && fullBoxNo < 9){
			
			
			
			Vector3 temp = GameObject.Find("Box "+boxNo).transform.position;
			Instantiate(Resources.Load ("Sparkles"), new Vector3 (temp.x, temp.y, 15), Quaternion.Euler(0, 180, -35));
			
			if(player_tex == tex_o) audio.PlayOneShot(oSound);
			else audio.PlayOneShot(xSound);
			
			player_had_last_turn = true;
			
			fullBoxNo++;
			firstChoices.Add(boxNo);
			Debug.LogWarning("player pressed "+boxNo);
			is_box_full[boxNo] = true;
			
			player_box[boxNo] = true;
			
			GameObject.Find("Box "+boxNo).renderer.material.mainTexture = (Texture)Resources.Load(player_tex);
			is_player_turn = false;
			
			if(AIScript.checkWin(player_box, out winners)){
				
				
				string texWin = string.Empty;
				
				if(player_tex == tex_o){
					texWin = "X k O/blue o";
				}
				else if(player_tex == tex_x){
					texWin = "X k O/blue x";
				}
				
				GameObject.Find("Box "+winners[0]).renderer.material.mainTexture = (Texture)Resources.Load(texWin);
				GameObject.Find("Box "+winners[0]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
				GameObject.Find("Box "+winners[0]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
				GameObject.Find("Box "+winners[1]).renderer.material.mainTexture = (Texture)Resources.Load(texWin);
				GameObject.Find("Box "+winners[1]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
				GameObject.Find("Box "+winners[1]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
				GameObject.Find("Box "+winners[2]).renderer.material.mainTexture = (Texture)Resources.Load(texWin);
				GameObject.Find("Box "+winners[2]).renderer.material.mainTextureOffset = new Vector2(0.05f, 0.1f);
				GameObject.Find("Box "+winners[2]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
				
				is_AI_turn = false;
				
				player_won = true;
				
				gameOver();
			}
			else if(fullBoxNo < 9){
				is_AI_turn = true;
				time_delay = Time.time;
			}
			else
			{
				// The player filled the ninth box with no line, so gameOver is called now instead
				// of waiting for Update; it clears the oldest four and schedules the AI.
				is_player_turn = false;
				is_AI_turn = false;
				gameOver();
			}
		}
	}
	
	/// <summary>
	/// Handles a click by the clicked object's name; a name such as "Box 3" is split on the space
	/// and its index passed to playerTurn.
	/// </summary>
	void ButtonClick(string senderName){
		
		string[] splitName = senderName.Split(' ');
		
		// Toggles the stored sound setting between 1 (on) and 0 (muted) and plays or stops the
		// looping audio to match.
		if(senderName == "SoundBtn"){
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
				
				// With no stored setting, sound counts as on, so the first press mutes it.
				PlayerPrefs.SetInt("sound", 0);
				GameObject.Find("SoundBtn").renderer.material.mainTexture = (Texture)Resources.Load("mute on");
				audio.Stop();
			}
		}
		else if(senderName == "ExitBtn"){
			audio.PlayOneShot(buttonSound);
			
			Application.Quit();
		}
		else if(senderName == "info"){
			audio.PlayOneShot(buttonSound);
			
			if(helpTexture==0){
				helpTexture = 1;
				GameObject.Find("info").renderer.material.mainTexture = (Texture)Resources.Load("Help screens/Help_screens_Suddem death mode2");
			}
			else if(helpTexture == 1){
				helpTexture = 0;
				GameObject.Find("info").renderer.material.mainTexture = (Texture)Resources.Load("Help screens/Help_screens_Suddem death mode1");
			}
			
			
		}
		else if(splitName[0] == "Box"){
			playerTurn(int.Parse(splitName[1]));
		}
		else{
			audio.PlayOneShot(buttonSound);
		}
	}
}
