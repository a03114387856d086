using UnityEngine.SceneManagement;

namespace Example
{
    /// <summary>
    /// Registers the game's scenes with the engine, as Unity's build settings would list them.
    /// </summary>
    public static class Scenes
    {
        public static void Register(string serverUrl)
        {
            SceneManager.RegisterScene("Loading", LoadingScene.Build);
            SceneManager.RegisterScene("Main", () => MainScene.Build(serverUrl));
            SceneManager.RegisterScene("Klotski", KlotskiScene.Build);
        }
    }
}
