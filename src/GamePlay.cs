/*
 * Runs one puzzle level in which each clicked button toggles the renderers of a set of lamps, and
 * the level is won once every lamp is lit. Update does all the work each frame: it runs one mouse
 * raycast and dispatches on the hit collider's name, detects the win once, plays the staged score,
 * bonus, coin and total count-up, and counts down the level timer. Progress, coins, hints and
 * sound settings live in PlayerPrefs under keys that Start derives from currLevel. Panels and
 * dialog parts are shown and hidden by moving their x or z position.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {

	public RaycastHit hit;
	/// <summary>
	/// The puzzle state is the enabled flag of each lamp's renderer; cekMenang reports a win when
	/// all of them are enabled.
	/// </summary>
	public GameObject[] lamp;	
	/// <summary>
	/// One entry per button, indexed by button number minus one; each character is read with
	/// Char.GetNumericValue as a lamp index, so "013" toggles lamps 0, 1 and 3.
	/// </summary>
	public string[] lampAnswer;
	/// <summary>
	/// Name of the collider the hint ring currently marks; clicking it advances the hint.
	/// </summary>
	public string currAnswer = string.Empty;
	public int totalButton;
	public GameObject panelPause,panelMenang,panelMenangIn,panelStar,backAudio,panelHint,panelMenang2,panelMenang3;
	public GameObject textMove,textComment,textScore,textLevel,textHint,textCoin;
	/// <summary>
	/// 0 while playing, set to 1 once the win is detected; from then on the win animation runs and
	/// puzzle, pause and hint clicks are ignored.
	/// </summary>
	public int menang;
	/// <summary>
	/// 1 while the pause or hint panel is open; it freezes the timer and blocks button presses.
	/// </summary>
	public int pause;
	public int moveCount;	
	/// <summary>
	/// Star thresholds: moveCount up to moveBawah earns 3 stars, up to moveAtas earns 2, anything
	/// above earns 1.
	/// </summary>
	public int moveBawah; 
	public int moveAtas;
	public int hintUsed;
	
	public TextMesh tempText,tempText2;
	public Texture[] bintang;
	public AudioClip audioClick,audioMenang,audioButton;
	public GameObject backSound;
	
	public GameObject hintRing;
	/// <summary>
	/// Collider names to press in order while a hint is active; answerNo is the index of the next
	/// one to mark.
	/// </summary>
	public string[] answers;
	public int answerNo;
	public int star;
	public int score;
	public int scoreIncrement;
	public string currLevel;
	public string hintLevel;
	public string starLevel;
	public string scorelevel;
	public string bonusLevel;
	public int hintHit;
	public float delay;
	/// <summary>
	/// Remaining seconds, set from the level table in Start and counted down in Update; its
	/// truncated value times multiplier becomes the time bonus.
	/// </summary>
	public float time;
	public float multiplier;
	/// <summary>
	/// bonusBool and totalBool are phase flags for the win count-up: bonus counting and then total
	/// counting.
	/// </summary>
	public int bonusBool;
	public int totalBool;
	public int higherScore;
	public int totalScore;
	public int hintChosen;
	
	/// <summary>
	/// Positions of the priceList objects captured by showAlert and written back by index on btnNo
	/// and btnOk; the array needs at least one slot per tagged object.
	/// </summary>
	public Vector3[] pricePos;
	/// <summary>
	/// Digit string of lamps lit at the start and after each hint reset, applied by allOff.
	/// </summary>
	public string onDuluan;
	public string level,back,nextLevel;
	public Vector3 pausePanelPos, pausePanelBackPos;
	public int bonus,bonusIncrement;
	public int coin,coinIncrement,coinIncrement2,totalIncrement;
	public GameObject btnYes,btnNo,btnOkay,textBuy,textCurrCoin,panelPauseIn,panelHintDialog,highScoreIcon;
	public Texture[] materialOnOffMusic;
	public Texture[] materialOnOffSound;
	/// <summary>
	/// countSFX and countMusic mirror sfxBool and musicBool: 1 selects texture index 1 and means
	/// muted, because sounds play only while the pref is 0.
	/// </summary>
	public int countSFX;
    public int countMusic;

	void Start () {
		// Per-level PlayerPrefs keys; for example currLevel "2_7" gives "hint2_7", "star2_7",
		// "score2_7" and "bonus2_7".
		hintLevel = "hint"+currLevel;
		starLevel = "star"+currLevel;
		scorelevel = "score"+currLevel;
		bonusLevel = "bonus"+currLevel;
		
		// Restores the muted texture and flag on the sound buttons when the saved pref says muted.
		if(PlayerPrefs.GetInt("musicBool") == 1)
		{
			audioController("btn_Music", countMusic, materialOnOffMusic, ref countMusic, 1);
		}
		
		if( PlayerPrefs.GetInt("sfxBool") ==1)
		{
			audioController("btn_Sfx", countSFX, materialOnOffSound, ref countSFX, 1);
		}

		allOff();

		// Looks up currLevel as "a_b" for worlds 1 to 4 and levels 1 to 15, where each band of
		// five levels sets time and multiplier; "2_7" gives 45 s and 11.1, a full bonus of 499. If
		// nothing matches, the inspector values stay.
		for(int a = 1; a <= 4; a++)
		{
			for(int b = 1; b <= 15; b++)
			{
				if(a == 1 && b <= 5)
				{
					if(currLevel == a + "_" + b){
						time = 20;
						multiplier = 25;
					}
				}else if (a == 1 && b > 5 && b < 11)
				{
					if(currLevel == a+"_"+b){
						time = 25;
						multiplier = 20;
					}
				}else if(a == 1 && b > 10)
				{
					if(currLevel == a+"_"+b) {
						time = 30;
						multiplier = 16.65f;
					}
				}
				
				if(a == 2 && b <= 5)
				{
					if(currLevel == a+"_"+b) {
						time = 40;
						multiplier = 12.5f;
					}
				}else if (a == 2 && b > 5 && b < 11)
				{
					if(currLevel == a+"_"+b) {
						time = 45;
						multiplier = 11.1f;
					}
				}else if(a == 2 && b > 10)
				{
					if(currLevel == a+"_"+b) { 
						time = 50;
						multiplier = 10;
					}
				}
				
				if(a == 3 && b <= 5)
				{
					if(currLevel == a+"_"+b) {
						time = 60;
						multiplier = 8.33f;
					}
				}else if (a == 3 && b > 5 && b < 11)
				{
					if(currLevel == a+"_"+b) {
						time = 65;
						multiplier = 7.69f;
					}
				}else if(a == 3 && b > 10)
				{
					if(currLevel == a+"_"+b) { 
						time = 70;
						multiplier = 7.14f;
					}
				}
				
				if(a == 4 && b <= 5)
				{
					if(currLevel == a+"_"+b) {
						time = 80;
						multiplier = 6.25f;
					}
				}else if (a == 4 && b > 5 && b < 11)
				{
					if(currLevel == a+"_"+b) {
						time = 85;
						multiplier = 5.88f;
					}
				}else if(a == 4 && b > 10)
				{
					if(currLevel == a+"_"+b) { 
						time = 90;
						multiplier = 5.55f;
					}
				}
			}
		}
		GameObject tempObj = GameObject.FindGameObjectWithTag("GameController");
		if(tempObj) {
			Destroy(tempObj);
		}
		
		// coinIncrement starts at the saved balance and serves as the displayed counter during the
		// coin animation.
		coinIncrement = PlayerPrefs.GetInt("coin");
		tempText2 = textCoin.GetComponent("TextMesh") as TextMesh;
		tempText2.text = coinIncrement+string.Empty;
		coinIncrement2 = 0;
		
		// A 1.5 s pause between count-up phases, reused after each phase.
		delay = 1.5f;
		// Saved so resume can put both pause panels back exactly.
		pausePanelPos = panelPauseIn.transform.position;
		pausePanelBackPos = panelPause.transform.position;
			
		scoreIncrement = 0;
		bonusIncrement = 0;
		totalIncrement = 0;
		
		// The camera fades in over 0.2 s while the level title slides to x 0, and moveTextLevel
		// then slides it away.
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1f,0.2f);
		iTween.MoveTo(textLevel,iTween.Hash("x",0,"time",0.5f,"easeType","easeOutBack","delay",0.5f,"onComplete","moveTextLevel","onCompleteTarget",this.gameObject));
	
		// Background music is spawned only when music is not muted.
		if(PlayerPrefs.GetInt("musicBool") == 0)
		{
			Instantiate(backSound,Vector3.zero,Quaternion.identity);
		}	
		
		// Seeding the bonus key with 0 makes the win logic compare against an existing best bonus.
		if(!PlayerPrefs.HasKey(bonusLevel))
		{
			PlayerPrefs.SetInt(bonusLevel,0);
			PlayerPrefs.Save();
		}
		
		tempText = textHint.GetComponent("TextMesh") as TextMesh;
		tempText.text = string.Empty+PlayerPrefs.GetInt("totalHint");
		// A hintLevel value of 0 means no hint has been paid for yet in this level.
		if(!PlayerPrefs.HasKey(hintLevel))
		{
			PlayerPrefs.SetInt(hintLevel,0);
		}
		
		tempText = textCurrCoin.GetComponent("TextMesh") as TextMesh;
		tempText.text = PlayerPrefs.GetInt("coin")+string.Empty;
	}
	
	void Update () {
		if(hintUsed == 1)
		{
			// Spins the hint ring at 90 degrees per second once a hint has been used.
			hintRing.transform.Rotate(0,0,(Time.deltaTime*90));
		}
		if(menang == 1)
		{
			panelMenang2.transform.Rotate(0,0,(Time.deltaTime*20));
			panelMenang3.transform.Rotate(0,0,(Time.deltaTime*-50));
		}
		// Runs once per win, because menang is set to 1 at the end of this block.
		if(cekMenang() && menang == 0)
		{
			iTween.CameraFadeFrom(1f,0.2f);
			Destroy(backAudio);
			Vector3 temp = panelMenang.transform.position;
			temp.x = 0;
			panelMenang.transform.position = temp;	
			
			if(PlayerPrefs.GetInt("sfxBool") == 0)
			{
				AudioSource.PlayClipAtPoint(audioMenang,transform.position);
			}
			// For example, with moveBawah 5 and moveAtas 8, 5 moves earn 3 stars and 3000, 7 moves
			// earn 2 stars and 2000, and 9 moves earn 1 star and 1000.
			if(moveCount <= moveBawah)
			{
				tempText = textComment.GetComponent("TextMesh") as TextMesh;
				tempText.text = "excellent!";
				star = 3;
				score = 3000;
			}else if(moveCount > moveBawah && moveCount <= moveAtas )
			{
				tempText = textComment.GetComponent("TextMesh") as TextMesh;
				tempText.text = "Great!";
				star =2 ;
				score = 2000;
			}
			else 
			{
				tempText = textComment.GetComponent("TextMesh") as TextMesh;
				tempText.text = "OKAY!";
				star = 1;
				score = 1000;
			}
			
			// The stored star count only ever rises; the first clear of a level also increments
			// totalClear.
			if(PlayerPrefs.HasKey(starLevel) && (PlayerPrefs.GetInt(starLevel) < star))
			{
				PlayerPrefs.SetInt(starLevel,star);
			}else if(!PlayerPrefs.HasKey(starLevel))
			{
				PlayerPrefs.SetInt("totalClear",PlayerPrefs.GetInt("totalClear")+1);
				PlayerPrefs.SetInt(starLevel,star);
			}
			iTween.PunchScale(panelMenangIn,iTween.Hash("x",-0.5,"y",-0.5,"time",1));
			
			// Whole seconds left times multiplier, capped at 500; 12.7 s at 25 gives 12*25 = 300.
			// The countdown stops just below zero, which truncates to 0.
			bonus = (int) ((int) time * multiplier);
			if(bonus > 500) { bonus = 500; }
			totalScore = bonus + score;
			if(PlayerPrefs.HasKey(bonusLevel))
			{
				// Coins are paid only for the improvement on the best bonus: a previous 300 and a
				// new 400 give 100 coins.
				if(bonus > PlayerPrefs.GetInt(bonusLevel))
				{
					coin = bonus - PlayerPrefs.GetInt(bonusLevel);
					PlayerPrefs.SetInt(bonusLevel,bonus);
					PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin") + coin);		
				}
			}else{
				PlayerPrefs.SetInt(bonusLevel,bonus);
				coin = PlayerPrefs.GetInt(bonusLevel);
				PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin") + coin);	
			}
			// The best total is stored; higherScore becomes 1 only when an existing record is
			// beaten, not on a first clear.
			if(PlayerPrefs.HasKey(scorelevel))
			{
				if(totalScore > PlayerPrefs.GetInt(scorelevel))
				{
					PlayerPrefs.SetInt(scorelevel,totalScore);
					higherScore = 1;
				}
			}else{
				PlayerPrefs.SetInt(scorelevel,totalScore);
			}
			PlayerPrefs.Save();
			
			menang = 1;
		}
		// The score counts up by 50 per frame, and exact hits of 1000, 2000 and 3000 swap in the
		// next star texture with a click.
		if(menang == 1 && scoreIncrement <= score)
		{
			tempText = textScore.GetComponent("TextMesh") as TextMesh;
			tempText.text = "score : "+scoreIncrement;
			scoreIncrement += 50;
			if(scoreIncrement == 1000)
			{
				playSound();
				panelStar.renderer.material.SetTexture("_MainTex",bintang[1]);
			}else if(scoreIncrement == 2000)
			{
				playSound();
				panelStar.renderer.material.SetTexture("_MainTex",bintang[2]);
			}else if(scoreIncrement == 3000)
			{
				playSound();
				panelStar.renderer.material.SetTexture("_MainTex",bintang[3]);
			}
		}else if(scoreIncrement >= score && delay>0 && menang == 1 && bonusBool == 0)
		{
			delay -= Time.deltaTime;
			if(delay <= 0)
			{
				bonusBool = 1;
				delay = 1.5f;
			}		 
		}
		// The bonus counts up by 5 per frame; once it passes bonus, a second delay switches to the
		// total phase.
		if(menang == 1 && bonusBool == 1 && bonusIncrement <= bonus)
		{
			tempText = textScore.GetComponent("TextMesh") as TextMesh;
			tempText.text = "Time bonus : "+ bonusIncrement;
			bonusIncrement+=5;
		}else if(menang == 1 && (bonusIncrement > bonus) && delay >= 0)
		{
			delay -= Time.deltaTime;
			if(delay <= 0)
			{
				totalBool = 1;
				bonusIncrement = 0;
				bonusBool = 0;
			}
		}
		// Coins count up alongside the bonus, 5 per frame when at least 50 were earned and 15
		// otherwise; afterwards the saved balance replaces any overshoot.
		if(menang == 1 && bonusBool == 1 && coinIncrement2 <= coin)
		{
				tempText2 = textCoin.GetComponent("TextMesh") as TextMesh;
				tempText2.text = coinIncrement+string.Empty;
				if(coin >= 50)
				{
					coinIncrement+=5;
					coinIncrement2+=5;
				}else
				{
					coinIncrement+=15;
					coinIncrement2+=15;
				}
		}else if(menang == 1 && coinIncrement2 > coin)
		{
			tempText2.text = PlayerPrefs.GetInt("coin")+string.Empty;
		}

		// The total counts up by 45 per frame, then the exact totalScore is shown once. A new
		// record brings the icon forward to z 1 and scales it in. Clearing totalBool ends this
		// step.
		if(totalBool == 1 && totalIncrement <= totalScore)
		{
			
			tempText = textScore.GetComponent("TextMesh") as TextMesh;
			tempText.text = "Total  : "+totalIncrement;
			totalIncrement+=45;
		}else if(totalBool == 1 && totalIncrement > totalScore)
		{
			Debug.Log("s");
			
			tempText = textScore.GetComponent("TextMesh") as TextMesh;
			tempText.text = "Total  : "+totalScore;
			if(higherScore == 1)
			{
				Vector3 temp = highScoreIcon.transform.position;
				temp.z = 1;
				highScoreIcon.transform.position = temp;
				
				iTween.ScaleFrom(highScoreIcon,iTween.Hash("x",2f,"y",2f,"time",1.3f,"easeType","easeOutElastic"));
			}
			totalBool = 0;
		}
		// The timer runs only while playing and not paused.
		if(menang == 0 && pause == 0 && time >= 0)
		{
			time -= Time.deltaTime;
		}

		// Every click goes through one raycast of up to 100 units, and the actions below are
		// chosen by the hit collider's name.
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray,out hit,100)) {
				// Button colliders are named "button1" to "buttonN"; a press toggles each lamp
				// listed in the matching lampAnswer entry and counts one move.
				for(int i = 0; i < totalButton; i++)
				{
					if(hit.collider.name == "button"+(i+1) && menang == 0 && pause == 0)
					{
						for(int a  = 0; a < lampAnswer[i].Length; a++)
						{
							swap(ref lamp[(int)System.Char.GetNumericValue(lampAnswer[i][a])]);
						}
						moveIncrement();
						if(PlayerPrefs.GetInt("sfxBool") == 0)
						{
							AudioSource.PlayClipAtPoint(audioClick,transform.position);
						}
					}
				}
				if(hit.collider.name == "btnPause" && menang == 0 && pause == 0 )
				{
					showPause();
				}
				// The pref is written before playSound, so muting is silent and unmuting plays the
				// click.
				if(hit.collider.name == "btn_Sfx" && countSFX == 0)
				{
					PlayerPrefs.SetInt("sfxBool",1);
					playSound();
					audioController("btn_Sfx", countSFX, materialOnOffSound, ref countSFX, 1);
				}else if(hit.collider.name == "btn_Sfx" && countSFX == 1)
				{
					PlayerPrefs.SetInt("sfxBool",0);
					playSound();
					audioController("btn_Sfx", countSFX, materialOnOffSound, ref countSFX, 0);
				}
				
				// musicOff and musicOn remove or create the object tagged backMusic1.
				if(hit.collider.name == "btn_Music" && countMusic == 0)
				{
					musicOff();
					playSound();
					PlayerPrefs.SetInt("musicBool",1);
					audioController("btn_Music", countMusic, materialOnOffMusic, ref countMusic, 1);
				}else if(hit.collider.name == "btn_Music" && countMusic == 1)
				{
					musicOn();
					playSound();
					PlayerPrefs.SetInt("musicBool",0);
					audioController("btn_Music", countMusic, materialOnOffMusic, ref countMusic, 0);
				}	
				// pause clears at once; the resume callback restores panel positions after the
				// inner panel slides down 5.
				if( hit.collider.name == "btnResume")
				{
					playSound();
					pause = 0;
					Vector3 temp = panelPauseIn.transform.position;
					iTween.MoveTo(panelPauseIn,iTween.Hash("y",temp.y-5,"time",0.2,"easeType","easeOutQuad","onComplete","resume","onCompleteTarget",this.gameObject));
				}
				if(hit.collider.name == "btnHint" && menang == 0 && pause == 0)
				{
					// The shop opens only when no hints are owned and this level's hint has not
					// been paid; once paid, a hint can be reused here for free.
					if(PlayerPrefs.GetInt("totalHint") == 0 && PlayerPrefs.GetInt(hintLevel) == 0)
					{
						showAlert();
					}else{
						useHint();
					}
				}
				if(hit.collider.name == "btnYes")
				{
					buyHint();
				}
				// Cancels a purchase: prices return to their saved spots, yes/no go back to z 800,
				// and btnClose and the buy buttons come back to z 8, the depth pattern this file
				// uses to show and hide dialog parts.
				if(hit.collider.name == "btnNo")
				{
					playSound();
					Vector3 temp;
					GameObject[] prices = GameObject.FindGameObjectsWithTag("priceList");
					int n = 0;
					foreach(GameObject x in prices)
					{
						x.transform.position = pricePos[n];
						n++;
					}
					temp = btnNo.transform.position;
					temp.z = 800;
					btnNo.transform.position = temp;
					temp = btnYes.transform.position;
					temp.z = 800;
					btnYes.transform.position = temp;	
					GameObject okay = GameObject.Find("btnClose");
					temp = okay.transform.position;
					temp.z = 8;
					okay.transform.position = temp;
					GameObject[] pilihan = GameObject.FindGameObjectsWithTag("buy");
					foreach(GameObject x in pilihan)
					{
						temp = x.transform.position;
						temp.z = 8;
						x.transform.position = temp;
					}
					
					tempText = textBuy.GetComponent("TextMesh") as TextMesh;
					tempText.text = string.Empty;

				}
				
				// Closes the hint panel by moving it to x -40 and unpauses.
				if(hit.collider.name == "btnClose")
				{
					playSound();
					Vector3 temp = panelHint.transform.position;
					temp.x = -40;
					pause = 0;
					panelHint.transform.position = temp;
				}
				if(hit.collider.tag == "buy")
				{
					// Costs are 2500, 6000 and 10000 coins for buy1, buy2 and buy3.
					if(hit.collider.name == "buy1" && PlayerPrefs.GetInt("coin") < 2500)	
					{
						notEnoughPoints();	
					}else if(hit.collider.name == "buy2" && PlayerPrefs.GetInt("coin") < 6000)	
					{
							notEnoughPoints();
					}else if(hit.collider.name == "buy3" && PlayerPrefs.GetInt("coin") < 10000)	
					{
							notEnoughPoints();
					}else
					{
						// The last character of the name selects the pack, so "buy2" gives 2, and
						// buyHint uses it when btnYes is clicked. The chosen price is nudged
						// beside the prompt and the others go to z 8.
						hintChosen = int.Parse(hit.collider.name[hit.collider.name.Length-1]+string.Empty);
						playSound();
						GameObject[] prices = GameObject.FindGameObjectsWithTag("priceList");
						Vector3 temp = btnNo.transform.position;
						temp.z = 8;
						btnNo.transform.position = temp;
						temp = btnYes.transform.position;
						temp.z = 8;
						btnYes.transform.position = temp;
						
						GameObject okay = GameObject.Find("btnClose");
						temp = okay.transform.position;
						temp.z = 800;
						okay.transform.position = temp;
						GameObject[] pilihan = GameObject.FindGameObjectsWithTag("buy");
						foreach(GameObject x in pilihan)
						{
							temp = x.transform.position;
							temp.z = 800;
							x.transform.position = temp;
						}
						foreach(GameObject x in prices)
						{
							Vector3 tempo = x.transform.position;
							if(x.name == "price1" && hit.collider.name == "buy1")
							{
								tempo.y -= 1;
								tempo.x += 0.9f;
							}else if(x.name == "price2" && hit.collider.name == "buy2")
							{
								tempo.x += 0.9f;
							}else if(x.name == "price3" && hit.collider.name == "buy3")
							{
								tempo.y += 1;
								tempo.x += 0.9f;
							}else{
								tempo.z = 8;
							}
							x.transform.position = tempo;
						}
						
						tempText = textBuy.GetComponent("TextMesh") as TextMesh;
						tempText.text = "buy?";
					}
				}
				// Dismisses the not-enough-points message, restores the dialog parts and closes
				// the hint panel.
				if(hit.collider.name == "btnOk")
				{
					playSound();
					GameObject[] prices = GameObject.FindGameObjectsWithTag("priceList");
					Vector3 temp;
					int n = 0;
					foreach(GameObject x in prices)
					{
						x.transform.position = pricePos[n];
						n++;
					}
					temp = btnOkay.transform.position;
					temp.z = 800;
					btnOkay.transform.position = temp;
					GameObject okay = GameObject.Find("btnClose");
					temp = okay.transform.position;
					temp.z = 8;
					okay.transform.position = temp;
					GameObject[] pilihan = GameObject.FindGameObjectsWithTag("buy");
					foreach(GameObject x in pilihan)
					{
						temp = x.transform.position;
						temp.z = 8;
						x.transform.position = temp;
					}
					
					tempText = textBuy.GetComponent("TextMesh") as TextMesh;
					tempText.text = string.Empty;
					
					temp = panelHint.transform.position;
					temp.x = -40;
					pause = 0;
					panelHint.transform.position = temp;
				}
				
				// Scene changes run in the fade's completion callback, so the screen is dark
				// first.
				if(hit.collider.name == "btnReplay")
				{
					playSound();
					iTween.CameraFadeTo(iTween.Hash("amount",1,"time",0.2f,"onComplete","reload","onCompleteTarget",gameObject));
				}
				if(hit.collider.name == "btnMenuMenang")
				{
					playSound();
					level = back;
					iTween.CameraFadeTo(iTween.Hash("amount",1,"time",0.2f,"onComplete","loadLevel","onCompleteTarget",gameObject));
				}
				if(hit.collider.name == "btnNext")
				{
					playSound();
					level = nextLevel;
					iTween.CameraFadeTo(iTween.Hash("amount",1,"time",0.2f,"onComplete","loadLevel","onCompleteTarget",gameObject));
				}
				if(hit.collider.name == "btnRestart")
				{
					playSound();
					iTween.CameraFadeTo(iTween.Hash("amount",1,"time",0.2f,"onComplete","reload","onCompleteTarget",gameObject));
				}
				if(hit.collider.name == "btnMenu")
				{
					playSound();
					level = back;
					iTween.CameraFadeTo(iTween.Hash("amount",1,"time",0.2f,"onComplete","loadLevel","onCompleteTarget",gameObject));
				}
				// While a hint is active, a hit on the marked collider (or any hit while answerNo
				// is 0) moves the ring on, and any other hit ends the hint. The click that calls
				// useHint thus also marks the first answer.
				if(hintHit == 1)
				{
					if(hit.collider.name == currAnswer || answerNo == 0)
					{
						followHint();
					}else{
						ignoreHint();
					}
				}else{
					ignoreHint();
				}
				
			}
		}		
	}
	
	/// <summary>
	/// Flips the lamp's renderer between enabled and disabled.
	/// </summary>
	void swap(ref GameObject lampu)
	{
		if(!lampu.renderer.enabled)
		{
			lampu.renderer.enabled = true;
		}
		else
		{
			lampu.renderer.enabled = false;
		}
	}
	
	void moveIncrement()
	{
			moveCount++;
			tempText = textMove.GetComponent("TextMesh") as TextMesh;
			tempText.text = "moves : "+moveCount;
	}
	
	/// <summary>
	/// Slides the level title out to x 13 after a one-second pause.
	/// </summary>
	void moveTextLevel()
	{
		iTween.MoveTo(textLevel,iTween.Hash("x",13,"time",0.5f,"easeType","easeInBack","delay",1));
	}
	
	/// <summary>
	/// Turns every lamp off and then toggles the onDuluan lamps, so a digit listed twice leaves its
	/// lamp off.
	/// </summary>
	void allOff() 
	{		
		for(int i = 0;i < lamp.Length;i++) { lamp[i].renderer.enabled = false; 	}
		if(onDuluan != string.Empty) {
			for(int i = 0;i < onDuluan.Length;i++) {
				swap(ref lamp[(int)System.Char.GetNumericValue(onDuluan[i])]);
			}
		}
	}
	
	/// <summary>
	/// True only when every lamp's renderer is enabled; an empty lamp array counts as won at once.
	/// </summary>
	bool cekMenang()
	{
		for(int i = 0;i < lamp.Length;i++) { if(!lamp[i].renderer.enabled) { return false; } }
		return true;
	}
	
	/// <summary>
	/// Moves the pause panel to x 0 and slides its inner part up from 5 units lower.
	/// </summary>
	void showPause()
	{
		playSound();
		Vector3 temp = panelPause.transform.position;
		temp.x = 0;
		pause =1;
		panelPause.transform.position = temp;
		temp = panelPauseIn.transform.position;
		iTween.MoveFrom(panelPauseIn,iTween.Hash("y",temp.y-5,"time",0.2,"easeType","easeOutQuad"));
	}
	
	void resume()
	{
		panelPause.transform.position = pausePanelBackPos;
		pause = 0;
		panelPauseIn.transform.position = pausePanelPos;
	}
	/// <summary>
	/// Reloads the current scene by index.
	/// </summary>
	void reload()
	{	
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void loadLevel()
	{
		Application.LoadLevel(level);
	}
	
	/// <summary>
	/// The one place button clicks play, and only while sound effects are not muted.
	/// </summary>
	void playSound()
	{
		if(PlayerPrefs.GetInt("sfxBool") == 0)
		{
			AudioSource.PlayClipAtPoint(audioButton,transform.position);
		}
	}
	
	/// <summary>
	/// Stops at the end of answers, so the ring stays on the last one. Each name must match an
	/// active object, because GameObject.Find returns null otherwise and accessing its transform
	/// then throws.
	/// </summary>
	void followHint()
	{
		if(answerNo < answers.Length)
		{
			hintRing.transform.position = GameObject.Find(answers[answerNo]).transform.position;
			currAnswer = answers[answerNo];
			answerNo++;	
		}
	}
	
	/// <summary>
	/// Parks the ring at 40,40,40 and ends hint following; hintUsed stays 1, so the ring keeps
	/// spinning.
	/// </summary>
	void ignoreHint()
	{
		answerNo = 0;
		hintHit = 0;
		hintRing.transform.position = new Vector3(40,40,40);
	}
	
	/// <summary>
	/// Pack 1 costs 2500 for 1 hint, pack 2 costs 6000 for 3, and pack 3 costs 10000 for 5.
	/// Affordability was checked when the buy button was clicked. Any other hintChosen writes the
	/// balances back unchanged.
	/// </summary>
	void buyHint()
	{
		int coin = PlayerPrefs.GetInt("coin");
		int totalHint = PlayerPrefs.GetInt("totalHint");
		if(hintChosen == 1)
		{
			coin -=  2500;
			totalHint+=1;
		}else if(hintChosen == 2)
		{
			coin -=  6000;
			totalHint+=3;
		}else if(hintChosen == 3)
		{
			coin -=  10000;
			totalHint+=5;
		}
		PlayerPrefs.SetInt("coin",coin);
		PlayerPrefs.SetInt("totalHint",totalHint);
		coinIncrement = PlayerPrefs.GetInt("coin");
		tempText2 = textCoin.GetComponent("TextMesh") as TextMesh;
		tempText2.text = coinIncrement+string.Empty;
		tempText = textHint.GetComponent("TextMesh") as TextMesh;
		tempText.text = string.Empty+PlayerPrefs.GetInt("totalHint");
		playSound();
		Vector3 temp = panelHint.transform.position;
		temp.x = -40;
		pause = 0;
		panelHint.transform.position = temp;
	}
	
	/// <summary>
	/// Opens the hint panel at the origin, pauses, and records the price positions that btnNo and
	/// btnOk restore later.
	/// </summary>
	void showAlert()
	{
		playSound();
		Vector3 temp = panelHint.transform.position;
		temp.x = 0;
		temp.y = 0;
		pause =1;
		panelHint.transform.position = temp;
		
		GameObject[] prices = GameObject.FindGameObjectsWithTag("priceList");
		int n = 0;
		foreach(GameObject x in prices)
		{
			pricePos[n] = x.transform.position;
			n++;
		}
		
		iTween.ShakePosition(panelHintDialog,iTween.Hash("x",1,"time",0.3));
	}
	/// <summary>
	/// Only the first use in a level spends a hint, marking hintLevel as 1. Each use restarts the
	/// board and the move count, so the hint sequence starts from the opening layout.
	/// </summary>
	void useHint()
	{
		playSound();
		hintUsed = 1;
		hintHit = 1;
		if(PlayerPrefs.GetInt(hintLevel) == 0)
		{
			PlayerPrefs.SetInt(hintLevel,1);
			PlayerPrefs.SetInt("totalHint",PlayerPrefs.GetInt("totalHint")-1);
			tempText = textHint.GetComponent("TextMesh") as TextMesh;
			tempText.text = string.Empty+PlayerPrefs.GetInt("totalHint");
		}
		allOff();
		moveCount = 0;
		answerNo = 0;
		tempText = textMove.GetComponent("TextMesh") as TextMesh;
		tempText.text = "moves : "+moveCount;
	}
	
	/// <summary>
	/// Shows the message, hides yes/no, btnClose and the buy buttons at z 800, shifts the prices,
	/// and brings btnOkay to z 8.
	/// </summary>
	void notEnoughPoints()
	{
		tempText = textBuy.GetComponent("TextMesh") as TextMesh;
		tempText.text = "you don't have enough \n points!";
		Vector3 temp = btnNo.transform.position;
		temp.z = 800;
		btnNo.transform.position = temp;
		temp = btnYes.transform.position;
		temp.z = 800;
		btnYes.transform.position = temp;	
		GameObject okay = GameObject.Find("btnClose");
		temp = okay.transform.position;
		temp.z = 800;
		okay.transform.position = temp;
		GameObject[] pilihan = GameObject.FindGameObjectsWithTag("buy");
		foreach(GameObject x in pilihan)
		{
			temp = x.transform.position;
			temp.z = 800;
			x.transform.position = temp;
		}
		GameObject[] prices = GameObject.FindGameObjectsWithTag("priceList");
		foreach(GameObject x in prices)
		{
			temp = x.transform.position;
			temp.x += 0.9f;
			temp.y += 0.5f;
			x.transform.position = temp;
		}
		
		temp = btnOkay.transform.position;
		temp.z = 8;
		btnOkay.transform.position = temp;
	}
	
	/// <summary>
	/// Finds the button by name, stores content in flag and shows texture[content].
	/// </summary>
	private void audioController(string buttonName, int x, Texture[] texture, ref int flag, int content) {
		
		GameObject tempObj = GameObject.Find(buttonName);
		flag = content;
		tempObj.renderer.material.SetTexture("_MainTex",texture[content]);
	}
	
	/// <summary>
	/// Spawns music only if no object tagged backMusic1 exists, which avoids a second copy.
	/// </summary>
	void musicOn()
	{
		GameObject temp = GameObject.FindGameObjectWithTag("backMusic1");
		if(!temp)
		{
			Instantiate(backSound,Vector3.zero,Quaternion.identity);
		}
	}
	void musicOff()
	{
		GameObject temp = GameObject.FindGameObjectWithTag("backMusic1");
		if(temp)
		{
			Destroy(temp);
		}
	}
}
