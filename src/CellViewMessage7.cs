/*
 * Shows one MessageData7 text in a cell and keeps the cell's world z at 120, both after setting
 * data and in every LateUpdate. Each time the object is enabled, it waits and then fades the text
 * in.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class CellViewMessage7 : CellView
{
    float posx=0f;
    float posy=0f;
    MessageData7 _messageData;
    
    public Text categoryText;
	public RectTransform textRectTransform;
	public RectOffset textBuffer;
    float tamLinha;

    public override void SetData(Data data)
    {
        base.SetData(data);

        // Any Data that is not a MessageData7 gives null here, and the next line then throws.
        _messageData = data as MessageData7;
		categoryText.text = _messageData.fala;
		UpdatePosition ();
    }

    void LateUpdate()
    {
        UpdatePosition();
    }

    void UpdatePosition()
	{
		transform.position = new Vector3 (transform.position.x, transform.position.y, 120f);
	}

    void OnEnable()
	{
        StartCoroutine (Fade ());
	}

    IEnumerator Fade()
    {
        yield return Tempo.M05;
        if (categoryText.color.a < 0.9f) {
            // Alpha rises 0.2 every five frames, so text starting at 0 reaches 1 after five steps,
            // about 25 frames.
            while (categoryText.color.a < 1) {
                categoryText.color = new Color (categoryText.color.r, categoryText.color.g,
                    categoryText.color.b, categoryText.color.a + 0.2f);
                yield return new WaitForEndOfFrame ();
                yield return new WaitForEndOfFrame ();
                yield return new WaitForEndOfFrame ();
                yield return new WaitForEndOfFrame ();
                yield return new WaitForEndOfFrame ();
            }
        }
    }
}
