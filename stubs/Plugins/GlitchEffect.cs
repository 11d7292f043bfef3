// Stand-in for the free "Glitch Effect" camera script (GlitchEffect, global namespace): the fields the scripts set; nothing is drawn.
using UnityEngine;

public class GlitchEffect : MonoBehaviour
{
    public float intensity = 1f;
}
