/*
 * Runs the swipeable stage picker. A pan gesture drags cube sideways, and on release tween snaps
 * it to one of four stops: x 9, 0, -9 and -18 for pos 1 to 4. Start restores the last stop from
 * stagePos and marks locked stages. Update opens a stage when a tap is released over it while cube
 * sits at that stage's stop. If too few levels are cleared, it shows how many remain instead.
 */
using UnityEngine;

public class StageSelect : MonoBehaviour {
	
	public RaycastHit hit;
	public string level = "";
	public GameObject cube;
	public GameObject btnBack;
	public GameObject stage1;
	public GameObject stage2;
	public GameObject stage3;
	public GameObject stage4;
	public AudioClip audioButton;
	public int pressed;
	
	/// <summary>
	/// pos is the current stop, from 1 to 4. It changes only in tween and is saved to stagePos on
	/// leaving.
	/// </summary>
	public int pos = 1;
	public float releasePos;
	
	public Texture[] locked;
	
	public GameObject panelAlert;
	public GameObject panelDialog;
	public GameObject textAlert;
	public TextMesh tempText;
	public TextMesh textPower;
	
	
	void Start(){
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1f, 0.2f);
		
		tempText = textPower.GetComponent("TextMesh") as TextMesh;
		tempText.text = PlayerPrefs.GetInt("coin")+"";
		
		if(!PlayerPrefs.HasKey("stagePos"))
		{
			PlayerPrefs.SetInt("stagePos",1);
		}
		
		Vector3 tempPosCube = cube.transform.position;
		if(PlayerPrefs.GetInt("stagePos") == 1){
			tempPosCube.x = 9;
			cube.transform.position = tempPosCube;
			pos = 1;
		}else if(PlayerPrefs.GetInt("stagePos") == 2){
			tempPosCube.x = 0;
			cube.transform.position = tempPosCube;
			pos = 2;
		}else if(PlayerPrefs.GetInt("stagePos") == 3){
			tempPosCube.x = -9;
			cube.transform.position = tempPosCube;
			pos = 3;
		}else if(PlayerPrefs.GetInt("stagePos") == 4){
			tempPosCube.x = -18;
			cube.transform.position = tempPosCube;
			pos = 4;
		}
		
		TKPanRecognizer panRecognizer = new TKPanRecognizer();
        panRecognizer.gestureRecognizedEvent += ( r ) =>
		{
			// The pan delta is divided by 100, so a delta of 300 moves cube 3 units. A pressed
			// value other than 0 freezes dragging during fades and alerts.
			if(pressed == 0)
			{
             	Vector3 dragPosCube = cube.transform.position;
              	dragPosCube.x += panRecognizer.deltaTranslation.x / 100;
              	cube.transform.position = dragPosCube;
			}
        };

    	panRecognizer.gestureCompleteEvent += ( r ) =>
		{
			releasePos = cube.transform.position.x;
			Debug.Log(releasePos);
			
			// Each call passes the band around the current stop, that stop, and the stops on
			// either side. At pos 4, -18 is also passed as the next stop, so a further left swipe
			// snaps back.
			if(pos == 1){
				tween(releasePos, 10, 8, 9, 0, 9, pos);
			}else if(pos == 2){	
				tween(releasePos, 1, -1, 9, -9, 0, pos);
			}else if(pos == 3){
				tween(releasePos, -8, -10, 0, -18, -9, pos);
			}else if(pos ==4){
				tween(releasePos, -17, -19, -9, -18, -18, pos);
			}
		};
    	TouchKit.addGestureRecognizer( panRecognizer);
		
		// locked[0] to locked[2] mark stages 2 to 4 when fewer than 15, 30 or 45 levels are
		// cleared. Nothing is applied when totalClear is missing.
		if(PlayerPrefs.HasKey("totalClear"))
		{
			if(PlayerPrefs.GetInt("totalClear") <15)
			{
				stage2.renderer.material.SetTexture("_MainTex", locked[0]);
			}
			if(PlayerPrefs.GetInt("totalClear") <30)
			{
				stage3.renderer.material.SetTexture("_MainTex", locked[1]);
			}
			if(PlayerPrefs.GetInt("totalClear") <45)
			{
				stage4.renderer.material.SetTexture("_MainTex", locked[2]);
			}
		}
		
	}
	
	
	/// <summary>
	/// A release strictly between batasAtas and batasBawah returns cube to tweenTengah. At or below
	/// batasAtas, cube moves to tweenAtas and pos rises unless posX is 4. At or above batasBawah,
	/// cube moves to tweenBawah and pos falls unless posX is 1. From pos 1 the values are (10, 8,
	/// 9, 0, 9): a release at 9.5 snaps to 9, at -5 it goes to 0 with pos 2, and at 11 it returns
	/// to 9. One release moves at most one stop.
	/// </summary>
	void tween(float relPos, int batasBawah, int batasAtas, int tweenBawah, int tweenAtas, int tweenTengah, int posX)
	{
		if(relPos > batasAtas && relPos < batasBawah)
		{
			//snap ke tengah
			iTween.MoveTo(cube,iTween.Hash("x",tweenTengah, "time", .5, "easeType", "easeOutQuad"));
		}else if(relPos <= batasAtas)
		{
			//snap ke kanan
			if(posX !=4)
			pos++;
			iTween.MoveTo(cube,iTween.Hash("x",tweenAtas, "time", .5, "easeType", "easeOutQuad"));
		}else if(relPos >= batasBawah)
		{
			//snap ke kiri
			if(posX != 1)
				pos--;
			iTween.MoveTo(cube,iTween.Hash("x",tweenBawah, "time", .5, "easeType", "easeOutQuad"));
		}
	}
	
	void Update(){
		if(Input.GetKey(KeyCode.Escape)&& pressed == 0){
			backToMainMenu();
		}
		
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100)){
				if(hit.collider.name == "btnBack" && pressed == 0){
					backToMainMenu();
					iTween.PunchScale(btnBack, iTween.Hash("x",.01,"y",.01, "time",1));
				}
			}
		}
		
		// Stage taps count on release and only when cube is within 0.3 of that stage's stop. A
		// drag that ends over a panel, or a tap while cube is still sliding, selects nothing.
		if(Input.GetMouseButtonUp(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100)){
				if(hit.collider.name == "Stage1"){
					if(cube.transform.position.x <= 9.3){
						if(cube.transform.position.x >= 8.7 && pressed == 0){
							selectStage(1, stage1, "scenesKitchenLevel");
						}
					}	
				}
				if(hit.collider.name == "Stage2"){
					if(cube.transform.position.x <= .3){
						if(cube.transform.position.x >= -.3 && pressed == 0 && PlayerPrefs.GetInt("totalClear") >=15){
							selectStage(2, stage2, "scenesLivingRoom");
						}
					}
				}
				// A locked stage tapped at its stop opens the alert with pressed 1. This blocks
				// dragging, Escape and stage taps until btnOk is pressed.
				if(hit.collider.name == "Stage2"){
					if(cube.transform.position.x <= .3){
						if(cube.transform.position.x >= -.3 && pressed == 0 && PlayerPrefs.GetInt("totalClear") < 15){
							pressed =1;
							showAlert(15);
						}
					}
				}
				
				if(hit.collider.name == "Stage3"){
					if(cube.transform.position.x <= -8.7){
						if(cube.transform.position.x >= -9.3 && pressed == 0 && PlayerPrefs.GetInt("totalClear") >=30){
							selectStage(3, stage3, "scenesBedroomLevel");
						}
					}
				}
				if(hit.collider.name == "Stage3"){
					if(cube.transform.position.x <= -8.7){
						if(cube.transform.position.x >= -9.3 && pressed == 0 && PlayerPrefs.GetInt("totalClear") < 30){
							pressed =1;
							showAlert(30);
						}
					}
				}
				
				if(hit.collider.name == "Stage4"){
					if(cube.transform.position.x <= -17.7){
						if(cube.transform.position.x >= -18.3 && pressed == 0 && PlayerPrefs.GetInt("totalClear") >=45){
							selectStage(4, stage4, "scenesBathroomLevel");
						}
					}
				}
				if(hit.collider.name == "Stage4"){
					if(cube.transform.position.x <= -17.7){
						if(cube.transform.position.x >= -18.3 && pressed == 0 && PlayerPrefs.GetInt("totalClear") < 45){
							pressed =1;
							showAlert(45);
						}
					}
				}
				
				if(hit.collider.name == "btnOk" && pressed == 1)
				{
					pressed = 0;
					playSound();
					Vector3 tempVector = panelAlert.transform.position;
					tempVector.x = 20;
					panelAlert.transform.position = tempVector;
				}
			}
		}
	}
	
	void loadLevel()
	{	
		Application.LoadLevel(level);
	}
	
	void playSound(){
		if(PlayerPrefs.GetInt("sfxBool") == 0)
			AudioSource.PlayClipAtPoint(audioButton, transform.position);
	}
	
	void showAlert(int x){
		Vector3 tempVector =  panelAlert.transform.position;
		tempVector.x = 0;
		panelAlert.transform.position = tempVector;
		
		iTween.PunchScale(panelDialog, iTween.Hash("x",-.5,"y",-.5, "time",1));
		
		TextMesh textMesh = textAlert.GetComponent("TextMesh") as TextMesh;
		// The count is the threshold minus totalClear, so 30 with 22 cleared reads "clear 8 more
		// levels to unlock".
		textMesh.text ="clear "+(x - PlayerPrefs.GetInt("totalClear"))+" more levels to unlock";
	}
	
	/// <summary>
	/// Saves the chosen stage as stagePos so this screen reopens on it. Removing the gesture
	/// recognizers stops the pan from dragging cube during the fade.
	/// </summary>
	void selectStage(int pos, GameObject stagePanel, string levelText){
		pressed = 1;
		PlayerPrefs.SetInt("stagePos", pos);
		TouchKit.removeAllGestureRecognizers();
		playSound();
		iTween.PunchScale(stagePanel, iTween.Hash("x",.1,"y",.1,"time",1));
		level = levelText;
		iTween.CameraFadeTo(iTween.Hash("amount", 1, "time", .2f, "onComplete", "loadLevel", "onCompleteTarget", this.gameObject));
	}
	
	/// <summary>
	/// Saves pos the same way before returning to the main menu.
	/// </summary>
	void backToMainMenu(){
		pressed = 1;
		PlayerPrefs.SetInt("stagePos", pos);
		TouchKit.removeAllGestureRecognizers();
		playSound();
		level = "scenesMainMenu";
		iTween.CameraFadeTo(iTween.Hash("amount", 1, "time", .2f, "onComplete", "loadLevel", "onCompleteTarget", this.gameObject));
	}
}
