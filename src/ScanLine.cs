/*
 * Scrolls the renderer's material texture vertically in a loop, and at startup keeps the screen
 * from sleeping and hides the touch keyboard's input field. On enable the scroll starts unless
 * load_save.LoadStopScanline returns true; with no load_save assigned it does not start there.
 * Roll and Stop start and stop the Scan coroutine by name.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class ScanLine : MonoBehaviour {


    public float speed;
    public Text text;
    public Text version;
    public Load_Save load_save;
    public GameObject essaporra;
    private Vector3 vet;
    public GameObject aviso;
    public int frameRate = 60;
    float i = -10;
    float a = 0.05f;
    
    private void Awake()
    {
        TouchScreenKeyboard.hideInput = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }


    private void OnEnable()
    {
        if(load_save != null)
        {
            if (!load_save.LoadStopScanline())
            {
                Roll();
            }
            TouchScreenKeyboard.hideInput = true;
        }

        StartCoroutine(Vsync());
    }

    public void Roll()
    {
        StartCoroutine("Scan");
    }

    public void Stop()
    {
        StopCoroutine("Scan");
    }

    public IEnumerator Vsync()
    {
        yield return Tempo.M10;
    }

    IEnumerator Scan()
    {
        while (true)
        {
            // The offset comes from total time rather than being added up per step: with speed 1
            // it is 5 after 10 seconds.
            var offset = new Vector2(0, Time.time / 2 * speed);
            GetComponent<Renderer>().material.mainTextureOffset = offset;

            yield return Tempo.M10;
        }
    }
}
