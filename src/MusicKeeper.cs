/*
 * Sits on the menu music prefab and keeps its object through scene loads, so the menu scenes find
 * it by the GameController tag instead of making another, until a level or the tutorial removes
 * it.
 */
using UnityEngine;

public class MusicKeeper : MonoBehaviour {

	void Start(){
		DontDestroyOnLoad(gameObject);
	}
	
}
