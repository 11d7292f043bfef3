/*
 * Blinks the four objects in C in turn, each off for 0.32 seconds, so C needs at least four
 * entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EscrevendoGIF : MonoBehaviour
{
    public RectTransform holder;
    public GameObject[] C;
    public Sprite carregando;
    bool b = true;
    public int i;

    void OnEnable()
    {
        StartCoroutine(Rotate());
    }

    IEnumerator Rotate()
    {
        for (i = 0; i < 4; i++)
        {
            C[i].SetActive(false);
            yield return new WaitForSeconds(0.32f);
            C[i].SetActive(true);
            if (i == 3)
            {
                // Resetting to -1 lets the loop's increment wrap back to 0, so the cycle repeats
                // until the object is disabled.
                i = -1;
            }
        }
    }
}
