/*
 * Runs the title screen. Start fades in, animates the logo and writes defaults for missing saved
 * keys, and Update routes taps to the options screen, the stage select or the quit dialog. pressed
 * is 0 when idle and 1 once a scene fade has begun or the quit panel is open. The yes and no
 * buttons act only at 1.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public AudioClip audioButton;
	public RaycastHit hit;
	public string level = "";
	public GameObject btnOption;
	public GameObject btnPlay;
	public GameObject panelQuit;
	public GameObject panelDialog;
	public int pressed;
	public GameObject logo;

	void Start(){
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1f, 0.2f);
		
		iTween.MoveFrom(logo, iTween.Hash("y",-15, "time", 1.5f, "easeType", "easeOutElastic"));
		iTween.PunchScale(logo, iTween.Hash("x", -3,"y",-3, "time", 3));
		
		// Only absent keys are written, so existing progress is kept. This also restores the
		// defaults after the options screen deletes all saved keys.
		if(!PlayerPrefs.HasKey("totalHint"))
			PlayerPrefs.SetInt("totalHint", 3);
		if(!PlayerPrefs.HasKey("totalClear"))
			PlayerPrefs.SetInt("totalClear", 0);
		if(!PlayerPrefs.HasKey("sfxBool"))
			PlayerPrefs.SetInt("sfxBool", 0);
		if(!PlayerPrefs.HasKey("coin"))
			PlayerPrefs.SetInt("coin", 0);
		if(!PlayerPrefs.HasKey("unlock2"))
			PlayerPrefs.SetInt("unlock2", 0);
		if(!PlayerPrefs.HasKey("unlock3"))
			PlayerPrefs.SetInt("unlock3", 0);
		if(!PlayerPrefs.HasKey("unlock4"))
			PlayerPrefs.SetInt("unlock4", 0);
		if(!PlayerPrefs.HasKey("unlock5"))
			PlayerPrefs.SetInt("unlock5", 0);
		
		
	}
	
	void Update(){
		
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 100))
			{
				if(hit.collider.name == "btn_Option" && pressed == 0)
				{
					pressed = 1;
					playSound();
					level = "scenesOption";
					iTween.PunchScale(btnOption, iTween.Hash("x",-1,"y",-1,"time",.5f));
					iTween.CameraFadeTo(iTween.Hash("amount", 1, "time", .2f, "onComplete", "loadLevel", "onCompleteTarget", this.gameObject));
					
				}
				

				if(hit.collider.name == "btn_Play" && pressed == 0)
				{
					pressed = 1;
					playSound();
					level = "scenesStageSelect";
					iTween.PunchScale(btnPlay, iTween.Hash("x",-1,"y",-1,"time",.5f));
					iTween.CameraFadeTo(iTween.Hash("amount", 1, "time", .2f, "onComplete", "loadLevel", "onCompleteTarget", this.gameObject));
				}
				
				
				if(hit.collider.name == "btn_no" && pressed == 1)
				{
					pressed = 0;
					playSound();
					showExitDialog(20);
				}
				
				if(hit.collider.name =="btn_yes" && pressed == 1)
				{
					Application.Quit();
				}
			}
		}
		
		// GetKey stays true on every frame while Escape is held. Setting pressed to 1 keeps this
		// block from running again on the following frames.
		if(Input.GetKey(KeyCode.Escape) && pressed == 0)
		{
			pressed =1;
			showExitDialog(0);
			iTween.PunchScale(panelDialog, iTween.Hash("x",-.5,"y",-.5, "time",1));
		}
		
	}//update
	
	void loadLevel()
	{	
		Application.LoadLevel(level);
	}
	
	void playSound(){
		if(PlayerPrefs.GetInt("sfxBool") == 0)
			AudioSource.PlayClipAtPoint(audioButton, transform.position);
	}
	
	/// <summary>
	/// Places the quit panel at the given x: 0 shows it, and the no button passes 20 to move it
	/// back.
	/// </summary>
	void showExitDialog(int x){
		Vector3 tempVector =  panelQuit.transform.position;
		tempVector.x = x;
		panelQuit.transform.position = tempVector;
	}
	
}//class
