// The console start: does Unity's part. It builds the levels (Levels.cs), runs the frames and turns
// typed lines into key presses and button clicks.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// A button held down, as a scene's pointer-down and pointer-up events call the game.
public class HoldButton : MonoBehaviour {
	/// <summary>
	/// Hold calls down before the held frames and up after them, with no null check, so any
	/// HoldButton a command can reach needs both set.
	/// </summary>
	public UnityAction down, up;
}

public static class Host {
	public static void Main(string[] args) {
		// The first argument picks the starting level, 0 when absent; a non-number throws
		// FormatException before any frame runs.
		Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		// Each typed line is one command, read until input ends; frames pass only when a command
		// runs them.
		for (string line; (line = Console.ReadLine()) != null;) Run(line);
	}

	public static void Start(int level) {
		// The builder must be set first, because Scene.Start loads the level through it at once.
		Scene.Builder = Levels.Build;
		Scene.Start(level);
	}

	public static void Run(string line) {
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The third word is a count: the 1-based index among same-named buttons for click, or
		// frames held for hold; it defaults to 1, so "hold Left 30" holds for 30 frames.
		int n = w.Length > 2 ? int.Parse(w[2]) : 1;
		switch (w.FirstOrDefault()) {
		case null:
			break;
		case "click":
			// Listeners run at once, then one frame lets the game react.
			Click(w[1], n);
			Scene.Frame();
			break;
		case "press":
			// A one-frame hold: Update sees GetKeyDown in that frame, and GetKeyUp in the frame
			// after release.
			Hold(w[1], 1);
			break;
		case "hold":
			Hold(w[1], n);
			break;
		case "wait":
			Frames(int.Parse(w[1]));
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("commands: click NAME [N], press KEY, hold NAME FRAMES, wait FRAMES, show");
			break;
		}
	}

	static void Frames(int n) {
		for (int i = 0; i < n; i++) Scene.Frame();
	}

	static void Click(string name, int n) {
		// ElementAtOrDefault gives null for an index of 0 or less or past the end, so the OnGUI
		// check comes next.
		var b = Named<Button>(name).ElementAtOrDefault(n - 1);
		// An OnGUI button is matched by its bracketed label from the last drawing; the next
		// frame's OnGUI sees it as clicked.
		if (b) b.onClick.Invoke();
		else if (GUILayout.drawn.Contains("[" + name + "]")) GUILayout.clicked = name;
		else Console.WriteLine("no button " + name);
	}

	static void Hold(string name, int frames) {
		// A hold button with that name is used in place of a key with the same name.
		var h = Named<HoldButton>(name).FirstOrDefault();
		KeyCode key = 0;
		// The key name must match a KeyCode member's case, as in Space, not space.
		if (!h && !Enum.TryParse(name, out key)) {
			Console.WriteLine("no key or hold button " + name);
			return;
		}
		if (h) h.down();
		else Input.Press(key);
		Frames(frames);
		if (h) h.up();
		else Input.Release(key);
		// This extra frame comes after the release, so the up callback's or GetKeyUp's effect
		// shows before the command returns.
		Scene.Frame();
	}

	// The active objects of that name that have a T.
	static T[] Named<T>(string name) where T : UnityEngine.Object => Scene.All().Where(g => g.name == name).Select(g => g.GetComponent<T>()).Where(c => c).ToArray();

	static void Show() {
		Console.WriteLine("level " + Scene.level);
		foreach (var g in Scene.All()) {
			var t = g.GetComponent<Text>();
			if (t) Console.WriteLine(g.name + ": " + t.text);
			if (g.GetComponent<Button>() || g.GetComponent<HoldButton>()) Console.WriteLine("[" + g.name + "]");
			// UI objects, whose transform is a RectTransform, print no position, and rotation
			// prints only when it is not zero.
			if (!(g.transform is RectTransform))
				Console.WriteLine(g.name + " " + g.transform.position + (g.transform.rotation.eulerAngles.Equals(default(Vector3)) ? "" : " rotation " + g.transform.rotation.eulerAngles));
		}
		// Prints what OnGUI drew in the last frame, with buttons in brackets.
		GUILayout.drawn.ForEach(Console.WriteLine);
	}
}
