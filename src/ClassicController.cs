/*
 * Plays a noughts-and-crosses match against the computer on nine objects named "Box 0" to "Box 8",
 * over up to five rounds or until one side has three round wins. A box click goes through
 * ButtonClick to playerTurn, which places the mark, checks for a line and either ends the round
 * through gameOver or stamps time_delay so that Update runs AITurn two seconds later. gameOver
 * scores the round and either shows the GameOver object or stamps reset_delay so that Update calls
 * ResetBoard, which clears the board and swaps who opens.
 */
using System;
using UnityEngine;

public class ClassicController : MonoBehaviour {
	
	public AudioClip xSound;
	public AudioClip oSound;
	public AudioClip buttonSound;

	/// <summary>
	/// Per-box flags indexed 0 to 8 like the Box names: is_box_full is set for any mark, while
	/// player_box and ai_box record whose mark it is; checkWin reads one owner array at a time.
	/// </summary>
	private bool[] is_box_full = new bool[9];
	private bool[] player_box = new bool[9];
	private bool[] ai_box = new bool[9];
	
	private bool is_player_turn = true;
	private bool is_AI_turn;
	/// <summary>
	/// The opener always plays tex_o: ResetBoard flips this flag and swaps player_tex and ai_tex
	/// together, so the opener alternates each round.
	/// </summary>
	private bool is_player_first = true;
	private int gameCounter = 1;
	private string tex_x, tex_o, player_tex, ai_tex;
	/// <summary>
	/// Marks placed this round, 0 to 9; 9 with no winner is a drawn round.
	/// </summary>
	private int fullBoxNo;
	
	/// <summary>
	/// Set by checkWin to the three box indices of the winning line.
	/// </summary>
	private int[] winners = new int[3];
	
	/// <summary>
	/// Time.time stamps; Update acts 2 to 3 seconds after them, pausing before the AI's move and
	/// before the board clears.
	/// </summary>
	private float time_delay;
	private float reset_delay;
	
	private bool resetting;
	
	private bool player_won;
	private bool ai_won;
	
	/// <summary>
	/// Round wins: player at index 0, AI at index 1; drawn rounds add to neither.
	/// </summary>
	private int[] score;
	
	private int ai_difficulty;
	
	/// <summary>
	/// Show sets y to -180 instead; eulerAngles returns a copy, so it is edited and written back,
	/// which keeps x and z.
	/// </summary>
	private void Hide(string name){
		Vector3 temp = GameObject.Find(name).transform.eulerAngles;
		temp.y = 0;
		GameObject.Find(name).transform.eulerAngles = temp;
	}
	
	private void Show(string name){
		Vector3 temp = GameObject.Find(name).transform.eulerAngles;
		temp.y = -180;
		GameObject.Find(name).transform.eulerAngles = temp;
	}
	
	void Start(){
		
		Camera.mainCamera.aspect = 3.0f/2.0f;
		
		if(PlayerPrefs.HasKey("sound") && PlayerPrefs.GetInt("sound") == 0){
			GameObject.Find("SoundBtn").renderer.material.mainTexture = (Texture)Resources.Load("mute on"); 
			gameObject.audio.Stop();
			
		}
		
		// The int overload of Random.Range excludes its upper bound, so this gives only 1 or 2,
		// fixed for the whole match.
		ai_difficulty = UnityEngine.Random.Range(1,3); //difficulty 1 medium, 2 hard
		if(ai_difficulty == 1)
			Debug.LogWarning("Medium AI");
		else if(ai_difficulty == 2)
			Debug.LogWarning("Hard AI");		
		
		score = new int[2];
		
		score[0] = 0;
		score[1] = 0;
		
		GameObject.Find("scorePlayer").GetComponent<TextMesh>().text = "-";
		GameObject.Find("scoreCPU").GetComponent<TextMesh>().text = "-";
		GameObject.Find("scorePlayer2").GetComponent<TextMesh>().text = "-";
		GameObject.Find("scoreCPU2").GetComponent<TextMesh>().text = "-";
		GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().renderer.material.color = Color.yellow;
		GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().renderer.material.color = Color.yellow;
		GameObject.Find("RoundTxt").GetComponent<TextMesh>().renderer.material.color = Color.yellow;
		
		GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = string.Empty;
		GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = string.Empty;
		
		time_delay = 0;
		reset_delay = 0;
		
		tex_o = "X k O/o";
		tex_x = "X k O/x";
		
		player_tex = tex_o; 
		ai_tex = tex_x;		
		
		for(int i = 0; i < is_box_full.Length; i++){
			is_box_full[i] = false;
			player_box[i] = false;
			ai_box[i] = false;
		}
		
	}
	
	void Update() {
		if (Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel("levelSelect");
			return;
		}
		
		// Catches a board that filled without a win when the AI made the last move; the resetting
		// flag stops this from scoring the same round on every frame, and the won flags keep out a
		// winning last move, which gameOver has already scored.
		if(fullBoxNo == 9 && !resetting && !player_won && !ai_won && gameCounter < 5){
			gameOver();
		}
		
		// AITurn clears is_AI_turn, so the one-second window fires it once per stamp; the stamp is
		// set in playerTurn or ResetBoard.
		if(Time.time - time_delay >= 2.0f && Time.time - time_delay < 3.0f && is_AI_turn){
			AITurn();
		}
		if(Time.time - reset_delay >= 2.0f && Time.time - reset_delay < 3.0f && resetting){
			Debug.LogWarning("Resetting Board!");
			ResetBoard();
		}
	}
	
	/// <summary>
	/// 0 gives "-", 1 to 3 give that many strokes, and anything else gives "-"; scores stop at 3
	/// because gameOver ends the match there.
	/// </summary>
	private string getScoreText(int scoreNumber){
		if(scoreNumber == 0){
			return "-";
		}else if(scoreNumber == 1){
			return "I";
		}else if(scoreNumber == 2){
			return "II";
		}else if(scoreNumber == 3){
			return "III";
		}
		return "-";
	}
	
	/// <summary>
	/// Runs once per finished round, after a win flag is set or on a full board with neither, and
	/// adds the round to the winner's score before deciding anything else.
	/// </summary>
	private void gameOver(){
		if(player_won){
			score[0]++;
			GameObject.Find("scorePlayer").GetComponent<TextMesh>().text = getScoreText(score[0]);
			GameObject.Find("scorePlayer2").GetComponent<TextMesh>().text = getScoreText(score[0]);
		}else if(ai_won){
			score[1]++;
			GameObject.Find("scoreCPU").GetComponent<TextMesh>().text = getScoreText(score[1]);
			GameObject.Find("scoreCPU2").GetComponent<TextMesh>().text = getScoreText(score[1]);
		}
		
		// Three round wins end the match before round 5; clearing both turn flags stops clicks and
		// AI moves. The player's win keeps GameOver's scene texture.
		if(score[0] == 3){
			is_AI_turn = false;
			is_player_turn = false;
			
			GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = string.Empty;
			GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
			GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
			
			Show("GameOver");
		}else if(score[1] == 3){
			is_AI_turn = false;
			is_player_turn = false;
			
			GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = string.Empty;
			GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
			GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
			GameObject.Find("GameOver").renderer.material.mainTexture = (Texture)Resources.Load("You Lost_bg"); 
			Show("GameOver");
		}else if(gameCounter == 5){
			GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = string.Empty;
			if(score[0] > score[1]){
				GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
				GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
				Show("GameOver");
			}else if(score[1] > score[0]){
				GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
				GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
				GameObject.Find("GameOver").renderer.material.mainTexture = (Texture)Resources.Load("You Lost_bg");
				Show("GameOver");
			}else{
				GameObject.Find("playerScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[0]);
				GameObject.Find("aiScoreTxt").GetComponent<TextMesh>().text = getScoreText(score[1]);
				GameObject.Find("GameOver").renderer.material.mainTexture = (Texture)Resources.Load("Draw_bg"); 
				Show("GameOver");
			}
		}else if(gameCounter < 5 || (!player_won && !ai_won && gameCounter < 6)){
			resetting = true;
			reset_delay = Time.time;
		}
	}
	
	/// <summary>
	/// Clears resetting first so that Update stops calling it, then starts the next round with the
	/// opener and the marks swapped.
	/// </summary>
	private void ResetBoard(){
		resetting = false;
		Debug.LogWarning("Game Over! Game: " + gameCounter);
		fullBoxNo = 0;
		// The player opened the round just ended, so the AI opens with tex_o, and its first move
		// comes two seconds after the stamp below.
		if(is_player_first){
			is_player_first = false;
			player_tex = tex_x;
			ai_tex = tex_o;
			for(int i = 0; i < is_box_full.Length; i++){
				GameObject.Find("Box " + i).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty"); 
				GameObject.Find("Box " + i).renderer.material.mainTextureOffset = new Vector2(0, 0); 
				GameObject.Find("Box " + i).renderer.material.mainTextureScale = new Vector2(1, 1);
				is_box_full[i] = false;
				player_box[i] = false;
				ai_box[i] = false;
			}
			is_AI_turn = true;
			time_delay = Time.time;
		}else{
			// The AI opened the round just ended, so the player opens with tex_o and may click at
			// once.
			is_player_first = true;
			player_tex = tex_o;
			ai_tex = tex_x;
			
			for(int i = 0; i < is_box_full.Length; i++){
				GameObject.Find("Box " + i).renderer.material.mainTexture = (Texture)Resources.Load("X k O/empty"); 
				GameObject.Find("Box " + i).renderer.material.mainTextureOffset = new Vector2(0, 0); 
				GameObject.Find("Box " + i).renderer.material.mainTextureScale = new Vector2(1, 1);
				is_box_full[i] = false;
				player_box[i] = false;
				ai_box[i] = false;
			}
			is_AI_turn = false;
			is_player_turn = true;
		}
		gameCounter++;
		player_won = false;
		ai_won = false;
		GameObject.Find("RoundTxt").GetComponent<TextMesh>().text = "Round " + gameCounter;
	}
	
	
	
	void AITurn(){
		int boxChoice = AIScript.AIChoice_Hard(is_box_full, ai_box, player_box);
		if(ai_difficulty == 1){
			boxChoice = AIScript.AIChoice_Medium(is_box_full, ai_box, player_box);
		}else{
			boxChoice = AIScript.AIChoice_Hard(is_box_full, ai_box, player_box);
		}
		
		
		// Any result other than 500 is used as a box index; on 500 nothing changes and is_AI_turn
		// stays set.
		if(boxChoice != 500){
			Vector3 pos = GameObject.Find("Box " + boxChoice).transform.position;
			Instantiate(Resources.Load("Sparkles"), new Vector3(pos.x, pos.y, 15), Quaternion.Euler(0,180,-35));		
			
			fullBoxNo++;
			if(ai_tex == tex_o){
				gameObject.audio.PlayOneShot(oSound);
			}else{
				gameObject.audio.PlayOneShot(xSound);
			}
			GameObject.Find("Box " + boxChoice).renderer.material.mainTexture = (Texture)Resources.Load(ai_tex); 
			is_box_full[boxChoice] = true;
			ai_box[boxChoice] = true;
			is_AI_turn = false;
			
			// A line recolours its three boxes in the blue form of the AI's mark; otherwise the
			// turn passes back. A board that this move fills is scored by Update.
			if(AIScript.checkWin(ai_box, out winners)){
				string blueText = string.Empty;
				if(ai_tex == tex_o){
					blueText = "X k O/blue o";
				}else if(ai_tex == tex_x){
					blueText = "X k O/blue x";
				}			
				
				GameObject.Find("Box " + winners[0]).renderer.material.mainTexture = (Texture)Resources.Load(blueText); 
				// (1-0.9)*0.5 = 0.05 and (1-0.8)*0.5 = 0.1 centre a 90% by 80% sample of the
				// texture, so the blue mark is drawn slightly enlarged; ResetBoard restores offset
				// 0 and scale 1.
				GameObject.Find("Box " + winners[0]).renderer.material.mainTextureOffset = new Vector2((1-0.9f)*0.5f, (1-0.8f)*0.5f); 
				GameObject.Find("Box " + winners[0]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
				GameObject.Find("Box " + winners[1]).renderer.material.mainTexture = (Texture)Resources.Load(blueText);
				GameObject.Find("Box " + winners[1]).renderer.material.mainTextureOffset = new Vector2((1-0.9f)*0.5f, (1-0.8f)*0.5f); 
				GameObject.Find("Box " + winners[1]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
				GameObject.Find("Box " + winners[2]).renderer.material.mainTexture = (Texture)Resources.Load(blueText);
				GameObject.Find("Box " + winners[2]).renderer.material.mainTextureOffset = new Vector2((1-0.9f)*0.5f, (1-0.8f)*0.5f); 
				GameObject.Find("Box " + winners[2]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
				ai_won = true;
				
				gameOver();
			}else{
				is_player_turn = true;
			}		
			
		}		
	}
	
	private void playerTurn(int boxNo){
		
		// Ignores clicks on a filled box, out of turn or on a full board.
		if(!is_box_full[boxNo] && is_player_turn && fullBoxNo < 9){
			
			Vector3 pos = GameObject.Find("Box " + boxNo).transform.position;
			Instantiate(Resources.Load("Sparkles"), new Vector3(pos.x, pos.y, 15), Quaternion.Euler(0,180,-35));
			if(player_tex == tex_o){
				gameObject.audio.PlayOneShot(oSound);
			}else{
				gameObject.audio.PlayOneShot(xSound);
			}
			fullBoxNo++;
			Debug.LogWarning("player pressed " + boxNo);
			is_box_full[boxNo] = true;
			player_box[boxNo] = true;
			GameObject.Find("Box " + boxNo).renderer.material.mainTexture = (Texture)Resources.Load(player_tex); //apply an x or an o based on player 
			// The turn is taken away before the win check, so clicks during a highlight or during
			// the AI's pause do nothing.
			is_player_turn = false;
			
			if(AIScript.checkWin(player_box, out winners)){
				string blueText = string.Empty;
				if(player_tex == tex_o){
					blueText = "X k O/blue o";
				}else if(player_tex == tex_x){
					blueText = "X k O/blue x";
				}
				
				
				GameObject.Find("Box " + winners[0]).renderer.material.mainTexture = (Texture)Resources.Load(blueText); 
				GameObject.Find("Box " + winners[0]).renderer.material.mainTextureOffset = new Vector2((1-0.9f)*0.5f, (1-0.8f)*0.5f); 
				GameObject.Find("Box " + winners[0]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
				GameObject.Find("Box " + winners[1]).renderer.material.mainTexture = (Texture)Resources.Load(blueText); 
				GameObject.Find("Box " + winners[1]).renderer.material.mainTextureOffset = new Vector2((1-0.9f)*0.5f, (1-0.8f)*0.5f); 
				GameObject.Find("Box " + winners[1]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
				GameObject.Find("Box " + winners[2]).renderer.material.mainTexture = (Texture)Resources.Load(blueText); 
				GameObject.Find("Box " + winners[2]).renderer.material.mainTextureOffset = new Vector2((1-0.9f)*0.5f, (1-0.8f)*0.5f); 
				GameObject.Find("Box " + winners[2]).renderer.material.mainTextureScale = new Vector2(0.9f, 0.8f);
				is_AI_turn = false;
				player_won = true;
				gameOver();
			}else{
				// Under 9 marks, the AI moves after a two-second pause; a ninth mark with no line
				// ends the round as a draw here.
				if(fullBoxNo < 9){
					is_AI_turn = true;
					time_delay = Time.time;
				}else{
					is_player_turn = false;
					is_AI_turn = false;
					gameOver();
				}
			}
		}
	}	

	
	/// <summary>
	/// Box buttons must be named "Box " plus their index: "Box 4" splits into "Box" and "4" and
	/// plays box 4.
	/// </summary>
	void ButtonClick(string senderName) {		
		
		string[] splitName = senderName.Split(' '); 		
		
		if(senderName == "SoundBtn"){
			// A missing key counts as sound on, so the first press stores 0 and mutes; 0 flips to
			// 1 and restarts this object's audio.
			if(PlayerPrefs.HasKey("sound")){			
				if(PlayerPrefs.GetInt("sound") == 0){
					PlayerPrefs.SetInt("sound",1);
					GameObject.Find("SoundBtn").renderer.material.mainTexture = (Texture)Resources.Load("mute off"); 
					gameObject.audio.Play();
				}else if(PlayerPrefs.GetInt("sound") == 1){
					PlayerPrefs.SetInt("sound",0);
					GameObject.Find("SoundBtn").renderer.material.mainTexture = (Texture)Resources.Load("mute on"); 
					gameObject.audio.Stop();
				}
			}else{
				PlayerPrefs.SetInt("sound",0);
				GameObject.Find("SoundBtn").renderer.material.mainTexture = (Texture)Resources.Load("mute on"); 
				gameObject.audio.Stop();
			}
		}else if(senderName == "ExitBtn"){
			gameObject.audio.PlayOneShot(buttonSound);
			Application.Quit();
		}else if(splitName[0] == "Box"){
			playerTurn(int.Parse(splitName[1]));
		}else{ 
			gameObject.audio.PlayOneShot(buttonSound);
		}
	}
}
