/*
 * Starts a scene through the example's host on the given saved settings, and reads the scene
 * back. The engine is static, so the tests run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game {
	public static StringWriter output;

	public static void Start(string scene, params (string key, int value)[] prefs) {
		PlayerPrefs.DeleteAll();
		foreach ((string key, int value) in prefs)
			PlayerPrefs.SetInt(key, value);
		output = new StringWriter();
		Console.SetOut(output);
		Assert.True(Host.Start(scene));
		Host.Wait(0.1f);
	}

	public static void Tap(params string[] names) {
		foreach (string name in names)
			Assert.True(Host.Tap(name), name);
	}

	public static Vector3 Position(string name) {
		return GameObject.Find(name).transform.position;
	}

	public static string Text(string name) {
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	public static string Texture(string name) {
		return GameObject.Find(name).renderer.material.GetTexture("_MainTex")?.name;
	}

	public static bool Shown(string name) {
		return GameObject.Find(name).renderer.enabled;
	}

	public static int Count(string tag) {
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}

	/// <summary>
	/// Waits out a fade and says which scene is loaded then.
	/// </summary>
	public static string SceneAfterFade() {
		Host.Wait(1);
		return Engine.scene;
	}
}
