// Stand-in for the engine's UI (UnityEngine.UI) and scene (UnityEngine.SceneManagement) APIs:
// only the members that src/ calls.
namespace UnityEngine.UI {

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Image : Behaviour {
		public float fillAmount = 1;
	}

	public class Text : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public int buildIndex;
		public string name;
	}

	public static class SceneManager {

		public static Scene GetActiveScene () {
			return new Scene { name = Engine.Scene, buildIndex = System.Array.IndexOf (Engine.BuildOrder, Engine.Scene) };
		}
	}
}
