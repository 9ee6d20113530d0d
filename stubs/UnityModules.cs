// Stand-ins for Unity's UI text and scene loading.

namespace UnityEngine.UI
{
    public class Text { public string text { get; set => Console.WriteLine(field = value); } }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        public static Dictionary<int, Action> scenes = new();

        /// <summary>
        /// Rebuilds the scene at once, unlike Unity, where loading completes on the next frame.
        /// </summary>
        public static void LoadScene(int index)
        {
            Engine.scene.Clear();
            Engine.waits.Clear();
            scenes[index]();
        }
    }
}
