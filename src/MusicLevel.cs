/*
 * Destroys any GameController-tagged object when the scene starts.
 */
using UnityEngine;

public class MusicLevel : MonoBehaviour {

	public GameObject music;
	
	void Start(){
		GameObject temp = GameObject.FindGameObjectWithTag("GameController");
		
		if(temp){
			Destroy(temp);
		}

	}

}
