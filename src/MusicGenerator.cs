/*
 * Seeds musicBool as 0, then creates the music object only when musicBool is 0 and no
 * GameController-tagged object exists.
 */
using UnityEngine;

public class MusicGenerator : MonoBehaviour {

	public GameObject music;
	
	void Start(){
		if(!PlayerPrefs.HasKey("musicBool")){
			PlayerPrefs.SetInt("musicBool", 0);
			PlayerPrefs.Save();
		}
		
		GameObject temp = GameObject.FindGameObjectWithTag("GameController");
		

		if(!temp && PlayerPrefs.GetInt("musicBool") == 0){
			Instantiate(music, Vector3.zero, Quaternion.identity);
		}

	}

}
