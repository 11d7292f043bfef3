/*
 * Puts the falar text of a NewMessageData into the cell and sets the cell's world z to 120 once,
 * keeping its x and y.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellViewNewMessage : CellView
{
    NewMessageData _messageData;

    public Text categorysText;
	
    public override void SetData(Data data)
    {
        base.SetData(data);
		
        _messageData = data as NewMessageData;
		categorysText.text = _messageData.falar;
				UpdatePosition();
    }
	
	void UpdatePosition()
	{
		transform.position = new Vector3 (transform.position.x, transform.position.y, 120f);
	}
}
