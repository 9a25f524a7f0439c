/*
 * Runs the options screen: sound and music toggles, a progress reset dialog, and a credits panel
 * with scrolling text. countSFX and countMusic mirror the saved sfxBool and musicBool, where 1
 * means off. audioController keeps each counter and its button texture in step. pressed tracks the
 * mode: 0 idle, 1 for a scene fade or the reset dialog, and 2 while the credits are shown. Each
 * button checks pressed before acting.
 */
using UnityEngine;

public class Option : MonoBehaviour {

	public RaycastHit hit;
	public string level = "";
	public Texture[] materialOnOffMusic;
	public Texture[] materialOnOffSound;
	public int countSFX;
	public int countMusic;
	public GameObject btnClose;
	public GameObject btnMusic;
	public GameObject btnSFX;
	public AudioClip audioButton;
	public int pressed;
	public int creditBool;
	public GameObject music;
	public GameObject panelReset;
	public GameObject panelDialog;
	public GameObject panelOption;
	public GameObject panelCredit;
	public GameObject textCred;
	public Vector3 textPosition;
	
	void Start(){
		textPosition = textCred.transform.position;
		creditBool = 0;
		
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1f, 0.2f);
		
		Debug.Log(PlayerPrefs.GetInt("musicBool"));
		Debug.Log(PlayerPrefs.GetInt("sfxBool"));
		// Only the saved off state (1) is applied here. Both settings are logged first.
		if(PlayerPrefs.GetInt("musicBool") == 1)
			audioController(btnMusic, countMusic, materialOnOffMusic, ref countMusic , 1);
		if(PlayerPrefs.GetInt("sfxBool") == 1)
			audioController(btnSFX, countSFX, materialOnOffSound, ref countSFX , 1);

	}
	
	void Update(){
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 100))
			{
				// The else-if pairs matter. With two plain ifs, the first branch would set the
				// counter to 1 and the second would switch it straight back in the same click.
				// sfxBool is written before playSound, so turning sound off makes no click and
				// turning it on plays one.
				if(hit.collider.tag =="sound" && countSFX == 0)
				{
					PlayerPrefs.SetInt("sfxBool",1);
					playSound();
					audioController(btnSFX, countSFX, materialOnOffSound, ref countSFX , 1);
				}else if(hit.collider.tag =="sound" && countSFX == 1){
					PlayerPrefs.SetInt("sfxBool",0);
					playSound();
					audioController(btnSFX, countSFX, materialOnOffSound, ref countSFX , 0);
				}
				// Turning music off destroys the GameController-tagged object. Turning it on
				// creates a new one only if none exists.
				if(hit.collider.tag =="music" && countMusic == 0)
				{
					musicOff();
					playSound();
					PlayerPrefs.SetInt("musicBool",1);
					audioController(btnMusic, countMusic, materialOnOffMusic, ref countMusic , 1);
				}else if(hit.collider.tag =="music" && countMusic == 1){
					musicOn();
					playSound();
					PlayerPrefs.SetInt("musicBool",0);
					audioController(btnMusic, countMusic, materialOnOffMusic, ref countMusic, 0);
				}
				

				if(hit.collider.name == "btn_Close" && pressed == 0)
				{
					backToMainMenu();
					iTween.PunchScale(btnClose, iTween.Hash("x",-1,"y",-1, "time",1));
				}else if(hit.collider.name == "btn_Close" && pressed == 2){
					pressed = 0;
					playSound();
					
					Vector3 textPos = textCred.transform.position;
					textPos.y = textPosition.y;
					textCred.transform.position = textPos;
					
					showPanel(40,panelCredit);
					showPanel(0, panelOption);
					if(creditBool ==1)
						iTween.StopByName("fly");
					
				}
				
				
				if(hit.collider.tag == "reset" && pressed == 0)
				{
					playSound();
					pressed = 1;
					showPanel(0,panelReset);
					iTween.PunchScale(panelDialog, iTween.Hash("x",-.5,"y",-.5, "time",1));
				}
				
				if(hit.collider.tag == "credits" && pressed == 0)
				{
					playSound();
					pressed = 2;
					showPanel(0, panelCredit);
					showPanel(40, panelOption);
					creditBool = 1;
					// MoveFrom starts the text at y -20 and slides it to its current place over 2
					// seconds. The name "fly" lets close stop it, and creditBoolSetter clears
					// creditBool when it finishes.
					iTween.MoveFrom(textCred, iTween.Hash("name","fly","y",-20, "time",2, "easeType", "linear", "onComplete", "creditBoolSetter",  "onCompleteTarget", this.gameObject));
				}
				
				if(hit.collider.name == "btn_no" && pressed == 1)
				{
					pressed = 0;
					playSound();
					showPanel(20,panelReset);
				}
				if(hit.collider.name == "btn_yes" && pressed == 1)
				{
					pressed = 0;
					playSound();
					// DeleteAll erases every key, progress and sound settings alike. The two
					// settings are written back from the counters so they survive the reset.
					PlayerPrefs.DeleteAll();
					PlayerPrefs.SetInt("musicBool", countMusic);
					PlayerPrefs.SetInt("sfxBool", countSFX);
					showPanel(20,panelReset);
				}
			}
		}
		
		if(Input.GetKey(KeyCode.Escape)&& pressed == 0)
		{
			backToMainMenu();
		}
	}
	
	void loadLevel()
	{	
		Application.LoadLevel(level);
	}
	
	void musicOn(){	
		GameObject temp = GameObject.FindGameObjectWithTag("GameController");
		if(!temp)
			Instantiate(music, Vector3.zero, Quaternion.identity);
	}
	
	void musicOff(){
		GameObject temp = GameObject.FindGameObjectWithTag("GameController");
		if(temp)
			Destroy(temp);
	}
	void showPanel(int x, GameObject panel){
		Vector3 tempVector = panel.transform.position;
		tempVector.x = x;
		panel.transform.position = tempVector;
	}
	
	void playSound(){
		if(PlayerPrefs.GetInt("sfxBool") == 0)
			AudioSource.PlayClipAtPoint(audioButton, transform.position);
	}
	
	/// <summary>
	/// Sets flag to content and shows texture[content], so each texture array needs index 0 for on
	/// and index 1 for off.
	/// </summary>
	void audioController(GameObject button,int x, Texture[] texture, ref int flag, int content)
	{
		flag = content;
		button.renderer.material.SetTexture("_MainTex", texture[content]);
	}
	
	void backToMainMenu(){
		pressed = 1;
		playSound();
		level = "scenesMainMenu";
		iTween.CameraFadeTo(iTween.Hash("amount", 1, "time", .2f, "onComplete", "loadLevel", "onCompleteTarget", this.gameObject));
	}
	
	void creditBoolSetter(){
		creditBool = 0;
	}
	
}//class
