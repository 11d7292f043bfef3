using UnityEngine;
using UnityEngine.UI;

public class PinchZoom : MonoBehaviour
{
    public GameObject image;

    public Text text;

    public ScrollRect SR;

    private float resultado;
    private int jump;
    public float orthoZoomSpeed = 0.5f;
    private float res = 1;

    // Update is called once per frame
    private void Update()
    {
        // If there are two touches on the device...
        if (Input.touchCount == 2)
        {
            // Store both touches.
            SR.horizontal = false;
            SR.vertical = false;
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
            // The change is normalised by screen width: fingers spreading 20 px on a 1000 px
            // screen add 20 × 0.5 / 1000 = 0.01 to the scale.
            resultado = resultado + -(deltaMagnitudeDiff * orthoZoomSpeed) / Screen.width;

            text.text = "resultado = " + resultado + " Scale = " + image.transform.localScale.ToString();
            image.gameObject.transform.localScale += new Vector3(resultado, resultado);
            // Keeps x within [0.4, 2]; both axes get the same offset, so y matches x only if they
            // were equal.
            if (image.gameObject.transform.localScale.x > 2)
            {
                image.gameObject.transform.localScale += new Vector3(2 - image.gameObject.transform.localScale.x,
                    2 - image.gameObject.transform.localScale.x);
            }
            if (image.gameObject.transform.localScale.x < 0.4)
            {
                image.gameObject.transform.localScale += new Vector3((float)0.4 - image.gameObject.transform.localScale.x,
                    (float)0.4 - image.gameObject.transform.localScale.x);
            }
            resultado = 0;
        }
        else
        {
            // Scrolling is off during a two-finger pinch so the gesture does not also pan, and it
            // comes back with any other touch count.
            SR.horizontal = true;
            SR.vertical = true;
        }
    }
}
