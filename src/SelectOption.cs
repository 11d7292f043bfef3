/*
 * A two-button choice with static press counters. A press shows its own images and cancels a
 * single pending press on the other button, and a second press fades out the other block and its
 * text. Normalizar restores heights, realigns bloc2 and resets the counters and images.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class SelectOption : MonoBehaviour
{
    //dados que vai aparecer na box de opção
    public Image iBut1;
    public Image iBut2;
    public Image iSend1;
    public Image iSend2;
    public Image bloc1;
    public Image bloc2;
    public Color normal;
    public Color selecionado;
    public Text tBut1;
    public Text tBut2;
    public int b1;
    public int b2;

    bool butDoisApertado = false;

    /// <summary>
    /// Static, so every SelectOption instance shares these counts until Normalizar zeroes them.
    /// </summary>
    public static int but1 = 0;
    public static int but2 = 0;

    void OnEnable()
    {
    }
    public void Botao1()
    {
        StartCoroutine(botao1c());
    }

    IEnumerator botao1c()
    {
        but1++;
        // Only a count of exactly 1 is cancelled; once the other button has reached 2 it stays.
        if (but2 == 1)
        {
            but2 = 0;
            iBut2.gameObject.SetActive(false);
            iSend2.gameObject.SetActive(false);

        }

        iBut1.gameObject.SetActive(true);
        iSend1.gameObject.SetActive(true);

        // Only the second press starts the fade; later presses skip it because the count no longer
        // equals 2.
        if (but1 == 2)
        {
            // Alpha drops 0.2 per Tempo.M03 wait, so a fully opaque block takes about five steps
            // to reach zero.
            while (bloc2.color.a > 0)
            {
                bloc2.color = new Color(bloc2.color.r, bloc2.color.g,
                bloc2.color.b, bloc2.color.a - 0.2f);

                tBut2.color = new Color(tBut2.color.r, tBut2.color.g,
                tBut2.color.b, tBut2.color.a - 0.2f);
                yield return Tempo.M03;
            }
        }
    }

    IEnumerator Translate1()
    {
        int i = 0;
        float calc = 160;
        while (i != 16)
        {
            iSend1.color = new Color(iSend1.color.r, iSend1.color.g,
                iSend1.color.b, iSend1.color.a - 0.1f);
            calc -= 10;
            // Over 16 steps calc drops 10 each time, taking bloc2's height from 150 down to 0.
            bloc2.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, calc);
            i++;
            yield return Tempo.M05;
        }
    }

    IEnumerator botao2c()
    {
        but2++;
        if (but1 == 1)
        {
            but1 = 0;
            iBut1.gameObject.SetActive(false);
            iSend1.gameObject.SetActive(false);
        }

        iBut2.gameObject.SetActive(true);
        iSend2.gameObject.SetActive(true);

        if (but2 == 2)
        {
            while (bloc1.color.a > 0)
            {
                bloc1.color = new Color(bloc1.color.r, bloc1.color.g,
                bloc1.color.b, bloc1.color.a - 0.2f);

                tBut1.color = new Color(tBut1.color.r, tBut1.color.g,
                tBut1.color.b, tBut1.color.a - 0.2f);
                yield return Tempo.M03;
            }
        }
    }
    public void Botao2()
    {
        StartCoroutine(botao2c());
    }

    IEnumerator Translate2()
    {
        int i = 0;
        float calc = 160;
		float calc2 = 400;
        while (i != 16)
        {
            iSend2.color = new Color(iSend2.color.r, iSend2.color.g,
                iSend2.color.b, iSend2.color.a - 0.1f);
            calc -= 10;
						// calc2 drops 25 per step, so minHeight goes from 375 to 0 over the same
						// 16 steps as bloc1's height.
						calc2 -= 25;
            bloc1.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, calc);
			GetComponent<LayoutElement>().minHeight = calc2;
            i++;
            yield return Tempo.M07;
        }
    }

    public void Normalizar()
    {
        bloc1.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 160);
        bloc2.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 160);

        // bloc2 moves only when its local y is outside -97 to -95; TransformVector converts the
        // local offset to -96.399 into world space.
        if (bloc2.rectTransform.localPosition.y > -95 || bloc2.rectTransform.localPosition.y < -97)
        {
            Debug.LogWarning(bloc2.rectTransform.localPosition.x+" -->  "+ (55.4495 - bloc2.rectTransform.localPosition.x));
            bloc2.rectTransform.Translate (transform.TransformVector(new Vector3(0f, -96.399f - bloc2.rectTransform.localPosition.y,0)));
		}
        // Alpha is raised by 1 rather than set, so the result depends on how far the image had
        // faded.
        iSend2.color = new Color(iSend2.color.r, iSend2.color.g,
            iSend2.color.b, iSend2.color.a + 1);

        iSend1.color = new Color(iSend1.color.r, iSend1.color.g,
            iSend1.color.b, iSend1.color.a + 1);


        but1 = 0;
        but2 = 0;
        iBut1.gameObject.SetActive(false);
        iBut2.gameObject.SetActive(false);
        iSend2.gameObject.SetActive(false);
        iSend1.gameObject.SetActive(false);
    }
}
