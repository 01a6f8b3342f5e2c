// Stand-in for the Unity engine: UI, scene loading, and the namespaces that the scripts only import.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Here the old objects are replaced at once. Unity completes the load in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) { Engine.Load(sceneBuildIndex); }
    }
}

namespace UnityEngine.Playables { }

namespace TMPro { }
