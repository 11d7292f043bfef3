/*
 * Fills a scroller cell's label with FadeMessageData3 text and fades that label in from
 * transparent each time the cell is enabled.
 */
using EnhancedUI;
using UnityEngine.UI;
using UnityEngine;
using EnhancedUI.EnhancedScroller;

public class CellViewFadeMessage3 : CellView
{
	public MultipleCellsController MCC;

	private FadeMessageData3 _messageData;

	public float alpha;

	private string fala;

	public Text categorysText;



	public override void SetData (Data data)
	{
		base.SetData (data);

		// Other data types make this null, so the next line throws.
		_messageData = data as FadeMessageData3;

		fala = _messageData.falar;

		categorysText.text = fala;

		UpdatePosition ();
	}



	void UpdatePosition ()
	{
		this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, 120f);
	}

	public void OnEnable ()
	{
		// Alpha is reset to 0, keeping the colour, so each enable replays the 0.7 s fade to full
		// opacity.
		categorysText.color = new Color (categorysText.color.r, categorysText.color.g, categorysText.color.b, 0f);
		LeanTween.alphaText (categorysText.rectTransform, 1f, 0.7f);
	}
}
