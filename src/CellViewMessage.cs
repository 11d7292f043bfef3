/*
 * Message cell: SetData shows the text, estimates the cell height from the text length and writes
 * it to the data's cellSize. On enable, the text fades in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CellViewMessage : CellView
{
    float posx;
    float posy;
    private MessageData _messageData;
    public Text categoryText;
    public RectTransform textRectTransform;
    public RectOffset textBuffer;
    float tamLinha;

    public override void SetData(Data data)
    {
        base.SetData(data);
        _messageData = data as MessageData;
        categoryText.text = _messageData.fala;
        // The height counts 30 characters per line at 95.23511 units per line, rounding up to
        // whole lines. For example, 45 characters gives 1.5, rounded up to 2, so 190.47 plus top
        // and bottom padding. Sixty characters gives exactly 2 and is kept as 2. Empty text gives
        // 0 and no padding.
        tamLinha = _messageData.fala.Length;
        if (tamLinha > 0)
        {
            tamLinha = tamLinha / 30;
            if (tamLinha - Mathf.Floor(tamLinha) > 0)
            {
                tamLinha = Mathf.Ceil(tamLinha);
            }
            else
                tamLinha = Mathf.Floor(tamLinha);
            tamLinha = tamLinha * 95.23511f;
        }
        float newSize = tamLinha;
        if (newSize > 0)
        {
            newSize += textBuffer.top + textBuffer.bottom;
        }
        _messageData.cellSize = newSize;
        UpdatePosition();
    }

    void LateUpdate()
    {
        UpdatePosition();
    }

    void UpdatePosition()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, 120f);
    }

    void OnEnable()
    {
        StartCoroutine(Fade());
    }

    IEnumerator Fade()
    {
        // Waits Tempo.M05 first, then raises alpha by 0.2 each Tempo.M04 until it is at least 1.
        yield return Tempo.M05;
        while (categoryText.color.a < 1)
        {
            categoryText.color = new Color(categoryText.color.r, categoryText.color.g, categoryText.color.b, categoryText.color.a + 0.2f);
            yield return Tempo.M04;
        }
    }
}
