using EnhancedUI;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

/// <summary>
/// This is our Cell View. It inherits off of the CellView class. There you can set the variables you want for this classification.
/// </summary>
public class CellViewMessage2 : CellView
{

	private float posx;
	private float posy;

	private MessageData2 _messageData;                      // The reference for the data

	public Text categoryText;                                // UI Text status for the categories

	/// <summary>
	/// This is the override for SetData. We use it to set the data specific to the classification
	/// </summary>
	/// <param name="data">
	/// Data.
	/// </param>
	public override void SetData (Data data)
	{
		// A data object of another type casts to null below and makes the text assignment throw.
		base.SetData (data);
		// cast the generic data to real type for our cell
		_messageData = data as MessageData2;

		// set the UI text
		categoryText.text = _messageData.fala;

		// Depth is set only here; with no LateUpdate, later changes to z are not undone.
		UpdatePosition ();
	}




	void UpdatePosition ()
	{
		this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, 120f);
	}
}
