using UnityEngine;

public class Monotouch : MonoBehaviour
{
    /// <summary>
    /// Without this, touchCount never exceeds 1, so a two-finger pinch never triggers.
    /// </summary>
    void Awake()
    {
        //Input for mobile.
        Input.multiTouchEnabled = true;
    }
}
