using StandIn;
using UnityEngine.SceneManagement;

// Unity's part of starting the game: the scenes in build order, scene 0 first.
public static class GameStart
{
    public static void Begin(string dataPath = null, int seed = 1)
    {
        // The runtime is reset before any scene is registered.
        Runtime.Reset(dataPath, seed);
        SceneManager.Register(0, "Splash", SplashScene.Build);
        SceneManager.Register(1, "Login", LoginScene.Build);
        SceneManager.Register(2, "Phone", PhoneScene.Build);
        // All three scenes must be registered before scene 0 is loaded.
        SceneManager.LoadScene(0);
        Runtime.Run(0.5f);
    }
}
