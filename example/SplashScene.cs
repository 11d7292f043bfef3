using UnityEngine;

// Scene 0: the splash picture; SplashScreen loads the login scene beside it.
public static class SplashScene
{
    public static void Build()
    {
        GameObject splash = Builder.Obj("Splash");
        GUITexture picture = splash.AddComponent<GUITexture>();
        // A blank texture of 1080 x 1920, portrait.
        picture.texture = new Texture2D(1080, 1920);
        // The scene loaded next must be named exactly "Login".
        splash.AddComponent<SplashScreen>().loadLevelName = "Login";
    }
}
