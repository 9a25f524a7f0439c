/*
 * The engine's part: registers the scenes, loads the first one and turns the commands read from
 * standard input into frames of input, one a line: tap NAME, drag DX, key Escape, wait SECONDS,
 * show, prefs, quit. The tests drive the game through the same calls.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Host {
	static bool registered;

	public static void Main(string[] args) {
		string first = "scenesMainMenu";
		foreach (string arg in args) {
			string[] size = arg.Split('x');
			if (size.Length == 2 && int.TryParse(size[0], out int width) && int.TryParse(size[1], out int height)) {
				Screen.width = width;
				Screen.height = height;
			} else {
				first = arg;
			}
		}
		if (!Start(first))
			return;
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Command(line.Trim());
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Empties the engine and loads the scene; false when no scene has that name.
	/// </summary>
	public static bool Start(string scene) {
		if (!registered)
			Scenes.Register();
		registered = true;
		Engine.Reset();
		return Engine.Load(scene);
	}

	public static void Command(string line) {
		string[] words = line.Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		bool number = float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float amount);
		if (words[0] == "tap")
			Tap(rest);
		else if (words[0] == "drag" && number)
			Drag(amount);
		else if (words[0] == "key" && rest == "Escape")
			Escape();
		else if (words[0] == "wait" && number)
			Wait(amount);
		else if (words[0] == "show")
			Show();
		else if (words[0] == "prefs")
			Console.WriteLine(string.Join(Environment.NewLine, PlayerPrefs.Lines()));
		else if (line != "")
			Console.WriteLine("unknown command: " + line);
	}

	public static void Wait(float seconds) {
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !Engine.quit; i++)
			Engine.Frame();
	}

	/// <summary>
	/// Presses and releases where the object shows on screen, a frame each.
	/// </summary>
	public static bool Tap(string name) {
		GameObject obj = GameObject.Find(name);
		if (!obj) {
			Console.WriteLine(name + " is not in the scene");
			return false;
		}
		Rect rect = Camera.main.rect;
		Vector3 point = Camera.main.WorldToScreenPoint(obj.transform.position);
		if (point.z <= 0 || point.x < rect.x * Screen.width || point.x > (rect.x + rect.width) * Screen.width || point.y < rect.y * Screen.height || point.y > (rect.y + rect.height) * Screen.height) {
			Console.WriteLine(name + " is not on screen");
			return false;
		}
		Frame(point, true, false);
		Frame(point, false, false);
		return true;
	}

	/// <summary>
	/// Presses at the screen centre, moves dx pixels over ten frames and releases.
	/// </summary>
	public static void Drag(float dx) {
		Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		Frame(centre, true, false);
		for (int i = 1; i <= 10; i++)
			Frame(centre + new Vector3(dx * i / 10, 0, 0), true, false);
		Frame(centre + new Vector3(dx, 0, 0), false, false);
	}

	public static void Escape() {
		Frame(Input.mousePosition, false, true);
		Frame(Input.mousePosition, false, false);
	}

	static void Frame(Vector3 mouse, bool button, bool escape) {
		Input.Set(mouse, button, escape);
		if (!Engine.quit)
			Engine.Frame();
	}

	/// <summary>
	/// Each scene object a line, children indented under their parent.
	/// </summary>
	public static void Show() {
		foreach (Transform transform in UnityEngine.Object.FindObjectsOfType<Transform>())
			if (!transform.parent)
				Show(transform, "");
	}

	static void Show(Transform transform, string indent) {
		GameObject obj = transform.gameObject;
		string line = indent + obj.name + (obj.tag != "Untagged" ? " [" + obj.tag + "]" : "") + " " + transform.position;
		Renderer renderer = obj.renderer;
		Texture texture = renderer ? renderer.material.GetTexture("_MainTex") : null;
		TextMesh text = obj.GetComponent<TextMesh>();
		Camera camera = obj.GetComponent<Camera>();
		if (renderer && !renderer.enabled)
			line += " hidden";
		if (texture)
			line += " texture " + texture.name;
		if (text)
			line += " text \"" + text.text.Replace("\n", "\\n") + "\"";
		if (camera)
			line += " rect " + camera.rect;
		Console.WriteLine(line);
		for (int i = 0; i < transform.childCount; i++)
			Show(transform.GetChild(i), indent + "  ");
	}
}
