/*
 * Timestamp cell that shows TimeData.tempo in brackets followed by a fixed name label, and records
 * a height in the data's cellSize.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellViewTime : CellView
{
    private TimeData _timeData;
    public Text localDoTempo;
    public RectTransform textRectTransform;
    public RectOffset textBuffer;


    public override void SetData(Data data)
    {
        base.SetData(data);
        _timeData = data as TimeData;
        localDoTempo.text = "[" + _timeData.tempo + "] - Clarie";
        // The height is the text rect's current height, with top and bottom padding added only
        // when it is positive, so a zero-height rect gives 0.
        float newSize = textRectTransform.sizeDelta.y;
        if (newSize > 0)
        {
            newSize += textBuffer.top + textBuffer.bottom;
        }
        _timeData.cellSize = newSize;
        transform.position = new Vector3(transform.position.x, transform.position.y, 120f);
    }

    void LateUpdate()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, 120f);
    }
}
