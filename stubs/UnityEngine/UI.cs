// A plain stand-in for the Unity engine: the UI text and image, and scene loading, as the scripts in
// src/ call them.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public float fillAmount;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	// A load takes effect at the end of the frame.
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Engine.pendingLoad = sceneBuildIndex; }

		public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.buildIndex }; }
	}
}

// LooseLife names this namespace; a namespace with no type in it is not seen from another assembly.
namespace UnityEngine.SocialPlatforms.Impl
{
	static class Named
	{
	}
}
