/*
 * Replacement for the TouchKit gesture library, written from StageSelect's calls: a pan follows
 * the held mouse. The first recognizer added puts a TouchKit object in the scene, whose Update
 * feeds the recognizers from Input each frame; it goes with the scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TKPanRecognizer {
	/// <summary>
	/// Pixels moved since the last event.
	/// </summary>
	public Vector2 deltaTranslation;
	public event Action<TKPanRecognizer> gestureRecognizedEvent;
	public event Action<TKPanRecognizer> gestureCompleteEvent;
	Vector3 last;
	bool moved;

	internal void Step() {
		Vector3 mouse = Input.mousePosition;
		if (Input.GetMouseButtonDown(0)) {
			moved = false;
		} else if (Input.GetMouseButton(0) && (mouse.x != last.x || mouse.y != last.y)) {
			moved = true;
			deltaTranslation = new Vector2(mouse.x - last.x, mouse.y - last.y);
			if (gestureRecognizedEvent != null)
				gestureRecognizedEvent(this);
		} else if (Input.GetMouseButtonUp(0) && moved) {
			moved = false;
			if (gestureCompleteEvent != null)
				gestureCompleteEvent(this);
		}
		last = mouse;
	}
}

public class TouchKit : MonoBehaviour {
	static TouchKit instance;
	List<TKPanRecognizer> recognizers = new List<TKPanRecognizer>();

	public static void addGestureRecognizer(TKPanRecognizer recognizer) {
		if (!instance)
			instance = new GameObject("TouchKit").AddComponent<TouchKit>();
		instance.recognizers.Add(recognizer);
	}

	public static void removeAllGestureRecognizers() {
		if (instance)
			instance.recognizers.Clear();
	}

	void Update() {
		foreach (TKPanRecognizer recognizer in recognizers.ToArray())
			recognizer.Step();
	}
}
