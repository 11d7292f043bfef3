using EnhancedUI;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

/// <summary>
/// This is our Cell View. It inherits off of the CellView class. There you can set the variables you want for this classification.
/// </summary>
public class CellViewMessage1 : CellView
{

	private MessageData1 _messageData;                      // The reference for the data

	public Text categorysText;                                // UI Text status for the categories

	public override void SetData (Data data)
	{
		base.SetData (data);
		// cast the generic data to real type for our cell
		_messageData = data as MessageData1;

		// set the UI text
		categorysText.text = _messageData.falar;


		// Depth is set once per SetData; this class has no LateUpdate to hold it.
		UpdatePosition ();
	}

	/// <summary>
	/// Only world z is forced, to 120; x and y keep their current values.
	/// </summary>
	void UpdatePosition ()
	{
		this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, 120f);
	}
}
