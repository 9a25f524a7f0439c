/*
 * mulai waits one second and moves tirai down 0.4 with a spring ease, then its completion callback
 * nextTween lifts it by 6.
 */
using UnityEngine;

public class Curtain : MonoBehaviour {
	
	public GameObject tirai;
	
	void Start() {
	}
	
	public void mulai() {
		iTween.MoveBy(tirai, iTween.Hash("y", -0.4f, "time", 0.5f, "easeType", "spring", "delay", 1, "onComplete","nextTween", "onCompleteTarget",this.gameObject));
	}
	
	void nextTween() {
		iTween.MoveBy(tirai, iTween.Hash("y",6f, "time", 1f, "easeType", "spring"));
	}
}
