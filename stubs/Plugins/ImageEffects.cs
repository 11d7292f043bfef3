// Stand-in for Unity Standard Assets' camera image effects (UnityStandardAssets.ImageEffects.Grayscale, Fisheye):
// components with the fields the scripts set; nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Grayscale : MonoBehaviour { public Texture textureRamp; }

    public class Fisheye : MonoBehaviour
    {
        public float strengthX = 0.05f;
        public float strengthY = 0.05f;
    }
}
