/*
 * Shows one stage's fifteen-level grid. Start paints earned stars, places lock overlays, announces
 * newly reached unlock thresholds and fades in, and Update turns taps into scene loads. The field
 * pressed gates input: 0 accepts taps and Escape, and 1 means a fade or the unlock alert is under
 * way. Every scene change sets level first and then starts a camera fade whose onComplete calls
 * loadLevel, so loadLevel loads whatever level holds when the fade ends.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour {

	public RaycastHit hit;
	public string level = "";
	public GameObject cube;
	public GameObject btnBack;
	public GameObject[] star;
	public Texture[] starCount;
	public AudioClip audioButton;
	public AudioClip audioClick;
	public int pressed;
	public GameObject locked;
	public GameObject textPower;
	public GameObject panelUnlock;
	public GameObject panelDialog;
	public TextMesh tempText;
	public int stage;
	
	void Start(){
		tempText = textPower.GetComponent("TextMesh") as TextMesh;
		tempText.text = PlayerPrefs.GetInt("coin")+"";
		
		// Level x maps to star[x-1], so star needs at least 15 entries. A value saved under
		// "star{stage}_{x}" indexes starCount, so a stored 2 picks starCount[2].
		for(int x = 1; x<16; x++){
				
				string starName = "star"+stage+"_"+x;
				
				if(PlayerPrefs.HasKey(starName))
				{
					star[x-1].renderer.material.SetTexture("_MainTex", starCount[PlayerPrefs.GetInt(starName)]);
				}
				else if(!PlayerPrefs.HasKey(starName) && x != 1)
				{
					string unlockLevel = "star"+stage+"_"+(x-1); //cari level sebelum level ini
					// Level x gets a lock only when neither it nor the level before it has a star
					// entry, and level 1 never does. For example, stars saved for levels 1 and 2
					// leave level 3 open and lock levels 4 to 15.
					if(!PlayerPrefs.HasKey(unlockLevel))
					{
						string name = "panelLevel"+x;
						Vector3 tempVector = GameObject.Find(name).transform.position;
						tempVector.z = 2.5f;
					
						Instantiate(locked,tempVector, Quaternion.identity);
					}
				}
			}

		//UNLOCK SPECIAL LEVEL
		
		if(PlayerPrefs.GetInt("totalClear") >= 15 && PlayerPrefs.GetInt("unlock2") == 0)
			showAlert("unlock2");
		// Each threshold is checked separately, so several can fire in one Start. showAlert writes
		// the matching unlock key as 1, so each announcement appears only once.
		if(PlayerPrefs.GetInt("totalClear") >= 30 && PlayerPrefs.GetInt("unlock3") == 0)
			showAlert("unlock3");
		if(PlayerPrefs.GetInt("totalClear") >= 45 && PlayerPrefs.GetInt("unlock4") == 0)
			showAlert("unlock4");
		if(PlayerPrefs.GetInt("totalClear") >= 60 && PlayerPrefs.GetInt("unlock5") == 0)
			showAlert("unlock5");
		
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1f, 0.2f);
	}

	void Update(){
		
		if(Input.GetKey(KeyCode.Escape) && pressed == 0)
		{	
			backToStageSelect();
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 100))
			{
				if(hit.collider.name == "btnBack" && pressed == 0)
				{
					backToStageSelect();
					iTween.PunchScale(btnBack, iTween.Hash("x",.01,"y",.01, "time",1));
				}
				
				// Level 1 of stage 1 loads a separate tutorial scene, which is why the stage 1
				// loop below starts at 2.
				if(hit.collider.name =="panelLevel" + 1 && stage == 1 && pressed == 0)
				{
					enterLevel("scenesLv1_1_tutorial");
				}
				
				if(stage == 1){
					for(int x = 2; x<=15; x++)
					{
						if(hit.collider.name =="panelLevel" + x && pressed == 0)
						{
							enterLevel("scenesLv"+stage+"_"+x);
						}
					}
				}else{
					// Other stages build the scene name directly, so stage 3 level 7 gives
					// "scenesLv3_7".
					for(int x = 1; x<=15; x++)
					{
						if(hit.collider.name =="panelLevel" + x && pressed == 0)
						{
							enterLevel("scenesLv"+stage+"_"+x);
						}
					}
				}
				
				// btnOk responds only while the alert holds pressed at 1. It clears the flag and
				// moves the panel back from x 0, where showAlert put it, to x 20.
				if(hit.collider.name == "btnOk" && pressed ==1)
				{
					pressed =0;
					playSound();
					Vector3 tempVector = panelUnlock.transform.position;
					tempVector.x = 20;
					panelUnlock.transform.position = tempVector;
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
	
	void showAlert(string unlock){
		pressed = 1;
		PlayerPrefs.SetInt(unlock, 1);
		Vector3 tempVector =  panelUnlock.transform.position;
		tempVector.x = 0;
		panelUnlock.transform.position = tempVector;
		iTween.MoveFrom(panelDialog, iTween.Hash("y",-10, "time", 1, "easeType", "easeOutElastic"));
		
		Curtain c = this.gameObject.GetComponent<Curtain>();
		c.mulai();
	}
	
	void backToStageSelect(){
		pressed=1;
		playSound();
		level = "scenesStageSelect";
		iTween.CameraFadeTo(iTween.Hash("amount", 1, "time", 0.2f, "onComplete", "loadLevel", "onCompleteTarget", this.gameObject));
	}
	
	void enterLevel(string levelText){
		pressed=1;
		playSound();
		level = levelText;
		iTween.CameraFadeTo(iTween.Hash("amount", 1, "time", 0.2f, "onComplete", "loadLevel", "onCompleteTarget", this.gameObject));
	}
}
