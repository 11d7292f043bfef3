/*
 * Portuguese typing indicator cell. SetData takes the fade-out time from EscrevendoDataPT, and on
 * enable two coroutines run together. One fades the label in, holds it and fades it out, while the
 * other keeps cycling dots after nameo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CellViewEscrevendoPT : CellView
{
    private EscrevendoDataPT _escrevendoData;
    public Text categorysText;
    public float time;
    public int ling;
    public string nameo;

    public override void SetData(Data data)
    {
        base.SetData(data);
        _escrevendoData = data as EscrevendoDataPT;
        time = _escrevendoData.fadeout;
        ling = _escrevendoData.ling;
        transform.position = new Vector3(transform.position.x, transform.position.y, 120f);
    }

    void LateUpdate()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, 120f);
    }

    void OnEnable()
    {
        StartCoroutine(Fade());
        StartCoroutine(Magic());
    }

    IEnumerator Fade()
    {
        // Alpha climbs by 0.2 per step while below 0.7, so from 0 it takes four steps to reach
        // 0.8, which the next line then sets exactly.
        while (categorysText.color.a < 0.7f)
        {
            categorysText.color = new Color(categorysText.color.r, categorysText.color.g, categorysText.color.b, categorysText.color.a + 0.2f);
            yield return Tempo.M08;
        }
        categorysText.color = new Color(categorysText.color.r, categorysText.color.g, categorysText.color.b, 0.8f);

        // The hold lasts fadeout minus 0.603 seconds, and time is read only at this point, so a
        // SetData call just after enabling still applies.
        yield return new WaitForSeconds(time - 0.603f);
        // Alpha drops by 0.2 per step while above 0.1, so 0.8 goes 0.6, 0.4, 0.2, about 0, and the
        // next line sets exactly 0.
        while (categorysText.color.a > 0.1)
        {
            categorysText.color = new Color(categorysText.color.r, categorysText.color.g, categorysText.color.b, categorysText.color.a - 0.2f);
            yield return Tempo.M04;
        }
        categorysText.color = new Color(categorysText.color.r, categorysText.color.g, categorysText.color.b, 0f);
    }

    IEnumerator Magic() 
    {
        // Loops until the object is disabled, and nameo is re-read each step so a renamed speaker
        // shows at once.
        while (true)
        {
            categorysText.text = nameo + " está escrevendo";
            yield return Tempo.M35;
            categorysText.text = nameo + " está escrevendo.";
            yield return Tempo.M35;
            categorysText.text = nameo + " está escrevendo..";
            yield return Tempo.M35;
            categorysText.text = nameo + " está escrevendo...";
            yield return Tempo.M35;
        }
    }
}
