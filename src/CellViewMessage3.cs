using EnhancedUI;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using System.Collections;

/// <summary>
/// This is our Cell View. It inherits off of the CellView class. There you can set the variables you want for this classification.
/// </summary>
public class CellViewMessage3 : CellView
{

	private float posx;
	private float posy;

	private MessageData3 _messageData;                      // The reference for the data

	public Text categoryText;                                // UI Text status for the categories
	public RectTransform textRectTransform;                  // UI RectTransform that is used to set the foreground manager size
	public RectOffset textBuffer;
	private float tamLinha;                                  // Variable to get the lines of the text that will appear on the cell UI


	/// <summary>
	/// This is the override for SetData. We use it to set the data specific to the classification
	/// </summary>
	/// <param name="data">
	/// Data.
	/// </param>
	public override void SetData (Data data)
	{
		base.SetData (data);

		// cast the generic data to real type for our cell
		_messageData = data as MessageData3;

		// set the UI text
		categoryText.text = _messageData.fala;
		UpdatePosition ();
	}


	// Late Update to keep the cell at its depth
	void LateUpdate ()
	{
		// Reapplied every frame after Update, so any change to z elsewhere is undone before
		// rendering.
		UpdatePosition ();
	}

	/// <summary>
	/// Updates the position of the cell
	/// </summary>
	void UpdatePosition ()
	{
		this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, 120f);
	}

	// A mensagem da vez vai aparecendo aos poucos
	void OnEnable(){
		// A coroutine started here stops when the object is disabled and starts again on the next
		// enable.
		StartCoroutine (Fade ());
	}

	IEnumerator Fade(){

		yield return Tempo.M05;

		// This class never lowers alpha, so text already at 0.9 or above skips the fade entirely.
		if (categoryText.color.a < 0.9f) {
			while (categoryText.color.a < 1) {
				// Steps of 0.2 every five frames: from 0 that is five steps, about 25 frames.
				categoryText.color = new Color (categoryText.color.r, categoryText.color.g, categoryText.color.b, categoryText.color.a + 0.2f);
				yield return new WaitForEndOfFrame ();
				yield return new WaitForEndOfFrame ();
				yield return new WaitForEndOfFrame ();
				yield return new WaitForEndOfFrame ();
				yield return new WaitForEndOfFrame ();
			}
		}
	}
}
