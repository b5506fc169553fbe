/*
 * Turns console lines into engine actions, one frame after each, on top of a MainMenu loaded by
 * Start. Start installs Scenes.Build as the scene builder and clears Engine.Quit before loading,
 * so it can be called again to reload the menu while PlayerPrefs keep their values. Main reads
 * lines until input ends or Engine.Quit is set. Line either runs frames, holds keys, prints the
 * active object tree, or calls a method by reflection on the first active component of a named
 * type.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The program's start: loads MainMenu and runs typed lines, one frame after each.
/// </summary>
public static class Program {

	static void Main () {
		Start ();
		string line;
		while (!Engine.Quit && (line = Console.ReadLine ()) != null) {
			Line (line);
		}
	}

	/// <summary>
	/// The Frame after Load runs Start on each new script, so the menu is ready before the first
	/// line arrives.
	/// </summary>
	public static void Start () {
		Engine.Builder = Scenes.Build;
		Engine.Quit = false;
		Engine.Load ("MainMenu");
		Engine.Frame ();
	}

	/// <summary>
	/// `Component method [int]`, `wait seconds`, `keys KeyCode ...` or `screen`, then one frame.
	/// </summary>
	public static void Line (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			if (words.Length == 0) {
			} else if (words [0] == "wait") {
				// Seconds are divided by FrameTime and rounded: "wait 2.8" runs 28 frames and
				// "wait 0" runs none, leaving only the frame at the end of Line.
				Engine.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			} else if (words [0] == "keys") {
				// Held keys are seen by the Frame at the end of this method, which then clears
				// them, so they count for one frame only.
				Engine.Hold (words.Skip (1).Select (Enum.Parse<KeyCode>).ToArray ());
			} else if (words [0] == "screen") {
				foreach (var g in Engine.Objects.Where (g => g.transform.parent == null && g.activeSelf)) {
					Print (g, "");
				}
			} else {
				// An unknown type name gives null, and the lookup below then throws into the
				// catch.
				var type = typeof (UiManager).Assembly.GetType (words [0]);
				// The first active object in Objects order that has a component of this type wins;
				// First throws when none has one.
				var target = Engine.Objects.Where (g => g.activeInHierarchy).Select (g => g.GetComponent (type)).First (c => c != null);
				// Remaining words are passed as int arguments, and Invoke wraps any exception the
				// method throws.
				type.GetMethod (words [1]).Invoke (target, words.Skip (2).Select (w => (object) int.Parse (w)).ToArray ());
			}
		} catch (Exception e) {
			// Printing the inner exception shows the called method's own message rather than the
			// reflection wrapper's.
			Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
		}
		// The frame runs even after an error or an empty line.
		Engine.Frame ();
	}

	static void Print (GameObject g, string indent) {
		var text = g.GetComponent<Text> ();
		var button = g.GetComponent<Button> ();
		var image = g.GetComponent<Image> ();
		var source = g.GetComponent<AudioSource> ();
		var transform = g.transform;
		// Each part is printed only when its component exists, and position and angles only once
		// they have been set.
		Console.WriteLine (FormattableString.Invariant ($"{indent}{g.name}{(text ? $" text \"{text.text}\"" : "")}{(button ? $" interactable {button.interactable}" : "")}{(image ? $" fill {image.fillAmount:0.###}" : "")}{(source ? $" volume {source.volume}" : "")}{(transform.setPosition != null ? $" position {transform.position}" : "")}{(transform.setAngles != null ? $" angles {transform.localEulerAngles}" : "")}"));
		foreach (var child in g.transform.children.Where (t => t.gameObject.activeSelf)) {
			Print (child.gameObject, indent + "  ");
		}
	}
}
