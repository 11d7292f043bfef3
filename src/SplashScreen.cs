/*
 * Splash image scaled to fill the screen without stretching while a named level loads additively
 * behind it. The static me field points at the instance set in Awake. Hide uses it and does
 * nothing while me is still null.
 */
using LICC;
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
    public string loadLevelName; // set this in the inspector
    private bool isLoading = false;
    public static SplashScreen me;

    void Awake()
    {
        me = this;
    }

    void Start()
    {
        // remove distortion caused by various resolutions
        GUITexture guiTexture = GetComponent<GUITexture>();
        // For example, a 1024x512 texture (ratio 2.0) on a 1920x1080 screen (about 1.78) gets an x
        // scale of about 1.125.
        float textureAspectRatio = (float)guiTexture.texture.width / (float)guiTexture.texture.height;
        float screenAspectRatio = (float)Screen.width / (float)Screen.height;
        Vector3 textureScale = Vector3.one;
        if (Screen.width >= Screen.height)
        {
            textureScale.x *= textureAspectRatio / screenAspectRatio;
        }
        else
        {
            // In portrait, the y axis is scaled instead, by the screen ratio over the texture
            // ratio.
            textureScale.y *= screenAspectRatio / textureAspectRatio;
        }
        transform.localScale = textureScale;
    }

    void Update()
    {
        // isLoading limits the additive load to the first Update.
        if (isLoading == false)
        {
            Application.LoadLevelAdditive(me.loadLevelName);
            isLoading = true;
        }
    }

    public static void Hide()
    {
        if (me != null)
        {
            me.gameObject.SetActive(false);
        }
    }
}
