/*
 * Runs a paged tutorial screen whose pages are reached by sliding one panel along z. Start fades
 * the camera in, removes any object tagged GameController, may spawn background music, and starts
 * a looping star glow. Update raycasts mouse clicks against objects named btnNext and btnPrev,
 * moves the page by 15 units per click, and starts or stops two looping hand animations built from
 * iTween calls chained by their onComplete callbacks. flag1–flag3 and flag4–flag7 record which
 * named tween of each chain is running, so stopTween1 and stopTween2 can stop that one.
 */
using UnityEngine;
using System.Collections;

//Buat scripts Tutorial
public class Tutorial : MonoBehaviour {
//Variabel-variabel yang dipakai
	public int count;
	/// <summary>
	/// Index 0 is the next-button texture while count is below 3; index 1 is used from count 3 on.
	/// </summary>
	public Texture[] matBtn;
	public string level;
   public AudioClip audioButton;
   public GameObject panelTutorial;
   public GameObject btnPrev;
   public GameObject btnNext;
   public GameObject backSound;
	public RaycastHit hit;
	public Vector3 temp;
	public GameObject panelTutOuter;

	public GameObject panelPage;
	public GameObject tangan;
	public int flag;
	public Vector3 startPosition;
	public GameObject glow1;
	public GameObject glow2;
	public GameObject glow3;
	public GameObject glow4;
	public GameObject tangan2;
	public GameObject glowBintang;
	/// <summary>
	/// At most one of these is 1 at a time, marking whether tween1, tween2 or tween3 of the first
	/// hand chain is running; stopTween1 reads them.
	/// </summary>
	public int flag1,flag2,flag3;

	public Vector3 startPosition2;
	/// <summary>
	/// Copy of the hint's start position whose x is overwritten by nextTween2B and nextTween3B to
	/// jump the hint between two fixed x values.
	/// </summary>
	public Vector3 hintX;
	public Vector3 hintStartPosition;
	public GameObject glow5;
	public GameObject glow6;
	public GameObject glow7;
	public GameObject glow8;
	public GameObject hint;
	/// <summary>
	/// Same role as flag1–flag3 for tween4 to tween7 of the second hand chain, read by stopTween2.
	/// </summary>
	public int flag4,flag5,flag6,flag7;

//void Start deklarasi awal
	void Start () {

//Menghapus Backsound Awal
		var destroy = GameObject.FindGameObjectWithTag ("GameController");
		// FindGameObjectWithTag returns a single object, so only one tagged object is removed even
		// if several exist.
		if (destroy) {
			Destroy (destroy);
		}

		count = 0;

      // CameraFadeAdd creates the overlay that CameraFadeFrom here and CameraFadeTo in Update act
      // on, so it has to run first.
      iTween.CameraFadeAdd();
      iTween.CameraFadeFrom(1f,0.8f);

      // Count starts at 0 and there is no earlier page, so the back button starts hidden; Update
      // re-evaluates it after each click.
      btnPrev.renderer.enabled = false;

//Pengecekkan Backsound
      if (PlayerPrefs.GetInt("musicBool") == 0) {
         Instantiate (backSound, Vector3.zero, Quaternion.identity);
		}
      
		// Starts an endless fade ping-pong between glow and glowBack.
		glow();

		flag = 0;
		flag1 = 0;
		flag2 = 0;
		flag3 = 0;

		flag4 = 0;
		flag5 = 0;
		flag6 = 0;
		flag7 = 0;

		// These saved positions let each restart of a chain put the hand back in the same place,
		// because the MoveBy steps are relative.
		startPosition = tangan.transform.position;

		startPosition2 = tangan2.transform.position;
		hintX = hint.transform.position;
		hintStartPosition = hint.transform.position;

      // MoveFrom starts the panel 12 units lower on y and bounces it into its placed position
      // after half a second.
      iTween.MoveFrom(panelTutOuter, iTween.Hash("y", -12, "time", 1, "easeType", "easeOutElastic", "delay", .5f));
	}
	
//void Update Memuat scripts yang berulang2 - looping
	void Update () {

		// The chains only change x and y, so each frame pins the hand's depth to glow4's z.
		var glowPos = glow4.transform.position;
		var handPos = tangan.transform.position;
		handPos.z = glowPos.z;
		
		tangan.transform.position = handPos;
		
		// Spins the hint 90 degrees per second about z.
		hint.transform.Rotate (0f,0f,Time.deltaTime*90);
		
		glowPos = glow8.transform.position;
		handPos = tangan2.transform.position;
		
		var hintPos = hint.transform.position;
		
		// Puts the hand 0.02 and the hint 0.03 beyond glow8 on z, so the two never share a depth.
		handPos.z = glowPos.z + 0.02f;
		hintPos.z = glowPos.z + 0.03f;
		
		tangan2.transform.position = handPos;
		hint.transform.position = hintPos;
		
		if (flag==1){
			Debug.Log("s");
			playSound();

			level = "scenesLv1_1";
			loadLevel ();

			iTween.CameraFadeTo(iTween.Hash("amount", 1, "time", 0.2f, "onComplete", "loadLevel", "onCompleteTarget", gameObject));
		}
		
		if (Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit, 100)){
			
		         	// Example: from count 0 a click gives count 1, moves the panel 15 along z,
		         	// starts chain 1 and stops chain 2; at count 2 both chains stop; at count 3
		         	// chain 2 starts and chain 1 stops.
		         	if (hit.collider.name == "btnNext" && count != 4){
						temp = panelPage.transform.position;
		            		count = count + 1;


		            		// A count of 4 here means the click came from count 3, so the panel
		            		// stays where it is.
		            		if (count < 4){
							temp.z = temp.z + 15;
							panelPage.transform.position = temp;

							if (count == 1){
								firstTween();
							}

							if (count != 1){
								StartCoroutine ("stopTween1");
							}


							if (count == 3){
								firstTweenB();
							}
							
							if (count != 3){
								StartCoroutine ("stopTween2");
							}
		            		}
					}

		         	// This runs in the same click after the block above has raised count from 3 to
		         	// 4, so clicking next at count 3 leaves the tutorial for scenesLv1_1.
		         	if (hit.collider.name == "btnNext" && count == 4){
						Debug.Log("s");
						playSound();
						level = "scenesLv1_1";
						StartCoroutine ("stopTween1");
						StartCoroutine ("stopTween2");
						loadLevel ();

		               iTween.CameraFadeTo(iTween.Hash("amount", 1, "time", 0.2f, "onComplete", "loadLevel", "onCompleteTarget", gameObject));
		         	}

		         	// Mirrors the next branch: the panel moves back 15 on z, and the animation for
		         	// the page reached is restarted or stopped.
		         	if (hit.collider.name == "btnPrev" && count != 0){
						temp = panelPage.transform.position;
		            		count = count - 1;


							temp.z = temp.z - 15;
							panelPage.transform.position = temp;



							if (count == 1){
								firstTween();
							}

							if (count != 1){
								StartCoroutine ("stopTween1");
							}


							if (count == 3){
								firstTweenB();
							}
							
							if (count != 3){
								StartCoroutine ("stopTween2");
							}

					}

		         	Debug.Log(count);
		         	if (count == 0){
		            		btnPrev.renderer.enabled = false;
		         	}
				else{
		            		btnPrev.renderer.enabled = true;
		         	}

		             	if (count >= 3){
		            		btnNext.renderer.material.SetTexture("_MainTex", matBtn[1]);
		         	}
				else{
			           btnNext.renderer.material.SetTexture("_MainTex", matBtn[0]);
				}
			}
		}
	}

//void loadLevel membuka level baru
	void loadLevel () {
		Application.LoadLevel(level);
	}

//void playSound Menjalankan Audio
   void playSound () {
   	//Memasukkan Audio Saat Activity
      if (PlayerPrefs.GetInt("sfxBool") == 0){
         // sfxBool set to 0 means sound effects are on.
         AudioSource.PlayClipAtPoint(audioButton, transform.position);
      }
   }

	void glow () {
	
	// Fades the star out over 0.75 s, then glowBack fades it back in, and each calls the other, so
	// one full pulse takes 1.5 s.
	iTween.FadeTo(glowBintang, iTween.Hash("alpha", 0, "time",.75f, "onComplete", "glowBack", "onCompleteTarget", gameObject));
		
	}
	
	void glowBack () {
	
	iTween.FadeTo(glowBintang, iTween.Hash("alpha", 1, "time",.75f, "onComplete", "glow", "onCompleteTarget", gameObject));
		
	}
	
	void firstTween(){
	
	Debug.Log("s");
	
	// Chain 1: the hand rises from 3 units below after a 1 s delay, nextTween lights glow2 and
	// glow3 and moves it -1.5 on x, nextTween2 lights glow1 and moves it +3 on x, and lampu lights
	// glow3 and glow4 and restarts after 2 s.
	glow1.renderer.enabled = false;
	glow2.renderer.enabled = false;
	glow3.renderer.enabled = false;
	glow4.renderer.enabled = false;
	
	// Without this reset, each loop would leave the hand 1.5 further along x, from the net of -1.5
	// and +3.
	tangan.transform.position = startPosition;
	
	var glowPos = glow4.transform.position;
	var handPos = tangan.transform.position;
	handPos.z = glowPos.z;
	
	tangan.transform.position = handPos;
	
	flag3 = 0;
	flag1 = 1;
	
	// The tween name is what stopTween1 passes to StopByName.
	iTween.MoveFrom(tangan, iTween.Hash("name", "tween1", "y", -3, "time", 1, "easeType", "easeOutSine", "delay", 1f, "onComplete", "nextTween", "onCompleteTarget", gameObject));
	}
	
	void nextTween(){
	
		flag1 = 0;
		flag2 = 1;
		
		glow2.renderer.enabled = true;
		glow3.renderer.enabled = true;
		
		iTween.MoveBy(tangan, iTween.Hash("name", "tween2", "x", -1.5f, "time", 1f, "easeType", "easeOutSine", "delay", 1, "onComplete", "nextTween2", "onCompleteTarget", gameObject));
	
	}
	
	void nextTween2(){
	
		flag2 = 0;
		flag3 = 1;
	
		glow1.renderer.enabled = true;
		glow3.renderer.enabled = false;
		
		iTween.MoveBy(tangan, iTween.Hash("name", "tween3", "x", 3f, "time", 1.5f, "easeType", "easeOutSine", "delay", 1, "onComplete", "lampu", "onCompleteTarget", gameObject));
	
	}
	
	IEnumerator lampu(){
	
		glow3.renderer.enabled = true;
		glow4.renderer.enabled = true;
		
		yield return new WaitForSeconds(2);
		// Closes the loop by restarting chain 1 from its reset state.
		firstTween();
	
	}
	
	void firstTweenB(){
	
		flag7 = 0;
		flag4 = 1;
		
		
		glow5.renderer.enabled = false;
		glow6.renderer.enabled = false;
		glow7.renderer.enabled = false;
		glow8.renderer.enabled = false;
		hint.renderer.enabled = false;
		
		 // Chain 2 restarts from saved positions; its steps move the hand by (2.6, -3), then -1.5
		 // and +3 on x, while the hint is shown and jumps between two x values.
		 hint.transform.position = hintStartPosition;
		
		tangan2.transform.position = startPosition2;
		
		var glowPos = glow8.transform.position;
		var handPos = tangan2.transform.position;
		var hintPos = hint.transform.position;
		handPos.z = glowPos.z;
		hintPos.z = glowPos.z;
		
		tangan2.transform.position = handPos;
		hint.transform.position = hintPos;
		
		iTween.MoveFrom(tangan2, iTween.Hash("name", "tween4", "y", -3, "x", 3, "time", 1, "easeType", "easeOutSine", "delay", 1f, "onComplete", "nextTweenB", "onCompleteTarget", gameObject));
	}
	
	void nextTweenB(){
	
		flag4 = 0;
		flag5 = 1;
		
		hint.renderer.enabled = true;
		
		iTween.MoveBy(tangan2, iTween.Hash("name", "tween5", "x", 2.6, "y", -3, "time", 1f, "easeType", "easeOutSine", "delay", 1, "onComplete", "nextTween2B", "onCompleteTarget", gameObject));
	
	}
	
	void nextTween2B(){
	
		flag5 = 0;
		flag6 = 1;
	
		glow6.renderer.enabled = true;
		glow7.renderer.enabled = true;
		
		// Only x changes; the hint keeps the y and z it had when it was reset.
		hintX.x = -1.3164049f;
		
		hint.transform.position = hintX;
		
		iTween.MoveBy(tangan2, iTween.Hash("name", "tween6", "x", -1.5f, "time", 1f, "easeType", "easeOutSine", "delay", 1, "onComplete", "nextTween3B", "onCompleteTarget", gameObject));
	
	}
	
	void nextTween3B(){
	
		flag6 = 0;
		flag7 = 1;
		hintX.x = 1.68f;
		
		hint.transform.position = hintX;
		
		glow5.renderer.enabled = true;
		glow7.renderer.enabled = false;
		
		iTween.MoveBy(tangan2, iTween.Hash("name", "tween7", "x", 3f, "time", 1.5f, "easeType", "easeOutSine", "delay", 1, "onComplete", "lampu2", "onCompleteTarget", gameObject));
	
	}
	
	IEnumerator lampu2(){
	
		hint.renderer.enabled = false;
		
		glow7.renderer.enabled = true;
		glow8.renderer.enabled = true;
		
		yield return new WaitForSeconds(2);
		firstTweenB();
	
	}
	
	/// <summary>
	/// Only the tween whose flag is 1 is stopped. The flags are not cleared here, and all the work
	/// happens before the 0.1 s wait.
	/// </summary>
	IEnumerator stopTween1 () {
	
		if (tangan != null){
			if (flag1 == 1){
				iTween.StopByName("tween1");
			}
			
			if (flag2 == 1){
				iTween.StopByName("tween2");
			}
			
			if (flag3 == 1){
				iTween.StopByName("tween3");
				StopCoroutine("lampu");
			}
		}
		
		yield return new WaitForSeconds(.1f);
	}
	
	
	IEnumerator stopTween2 () {
	
		if (tangan2 != null){
			if (flag4 == 1){
				iTween.StopByName("tween4");
			}
			
			if (flag5 == 1){
				iTween.StopByName("tween5");
			}
			
			if (flag6 == 1){
				iTween.StopByName("tween6");
			}
			
			if (flag7 == 1){
				iTween.StopByName("tween7");
				// Also stops the 2 s wait in lampu2, so firstTweenB is not called after the chain
				// has been stopped.
				StopCoroutine("lampu2");
			}
		}
		
		yield return new WaitForSeconds(.1f);
	}
}
