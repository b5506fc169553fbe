using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, driven through the example's scenes and typed lines from a fresh MainMenu.
/// </summary>
public class JobTests {

	readonly StringWriter output = new StringWriter ();

	public JobTests () {
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		Program.Start ();
	}

	string Run (params string[] lines) {
		output.GetStringBuilder ().Clear ();
		foreach (var line in lines) {
			Program.Line (line);
		}
		return output.ToString ();
	}

	static T Get<T> () where T : Component {
		return UnityEngine.Object.FindObjectOfType<T> ();
	}

	[Fact]
	public void MenuPanelsShowOneAtATime () {
		var menu = Get<Mainmenu_script> ();
		var panels = new[] { menu.menu_panel, menu.rounds_panel, menu.setings_panel, menu.exit_panel, menu.level_panel };
		Assert.Equal (new[] { true, false, false, false, false }, panels.Select (p => p.activeSelf));
		foreach (var (method, shown) in new[] { ("active_rounds", 1), ("active_settings", 2), ("active_exit", 3), ("active_level", 4), ("active_menu", 0) }) {
			Run ("Mainmenu_script " + method);
			Assert.Equal (Enumerable.Range (0, 5).Select (i => i == shown), panels.Select (p => p.activeSelf));
		}
	}
}
