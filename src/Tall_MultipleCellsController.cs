using UnityEngine;
using System.Collections.Generic;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

public class Tall_MultipleCellsController : MonoBehaviour, IEnhancedScrollerDelegate
{

	public SmallList<Data> _data;

	public string[] Escolheu0;
	public string[] Escolheu1;

	public Hystory_Controller_TallStranger HC;

	public EnhancedScroller scroller;

	public MultipleCellsController MCCC;

	public EnhancedScrollerCellView PTescrevendoCellViewPrefab;
	public EnhancedScrollerCellView ENescrevendoCellViewPrefab;
	void Start ()
	{

		// GetNumberOfCells reads _data, which is null until LoadData below assigns it.
		scroller.Delegate = this;

		LoadData ();
	}

	void LoadData ()
	{
		// A new list on each call, so calling LoadData again drops every earlier row and keeps
		// only the one added below.
		_data = new SmallList<Data> ();

		_data.Add (new NewMessageData{ falar = LC.NovaMensagem [(int)LC.ling, 2] });
	}

	#region EnhancedScroller Handlers

	/// <summary>
	/// This tells the scroller the number of cells that should have room allocated. This should be the length of your data array.
	/// </summary>
	/// <param name="scroller">The scroller that is requesting the data size</param>
	/// <returns>The number of cells</returns>
	public int GetNumberOfCells (EnhancedScroller scroller)
	{
		// in this example, we just pass the number of our data elements
		return _data.Count;
	}



	/// <summary>
	/// This tells the scroller what the size of a given cell will be. Cells can be any size and do not have
	/// to be uniform. For vertical scrollers the cell size will be the height. For horizontal scrollers the
	/// cell size will be the width.
	/// </summary>
	/// <param name="scroller">The scroller requesting the cell size</param>
	/// <param name="dataIndex">The index of the data that the scroller is requesting</param>
	/// <returns>The size of the cell</returns>
	public float GetCellViewSize (EnhancedScroller scroller, int dataIndex)
	{
		// The first matching type wins, and the sizes here must agree with the prefab GetCellView
		// picks for the same type.
		if (this._data [dataIndex] is MessageData) {
			return this._data [dataIndex].cellSize;
		}
		if (this._data [dataIndex] is TimeData) {
			return 115;
		}
		if (this._data [dataIndex] is OptionData) {
			return 400;
		}
		// MessageDataN and FadeMessageDataN are all 80 times N: 1 is 80, 5 is 400, 10 is 800.
		if (this._data [dataIndex] is MessageData1) {
			return 80;
		}
		if (this._data [dataIndex] is NewMessageData) {
			return 80;
		}
		if (this._data [dataIndex] is FadeMessageData1) {
			return 80;
		}
		if (this._data [dataIndex] is MessageData2) {
			return 160;
		}
		if (this._data [dataIndex] is FadeMessageData2) {
			return 160;
		}
		if (this._data [dataIndex] is MessageData3) {
			return 240;
		}
		if (this._data [dataIndex] is FadeMessageData3) {
			return 240;
		}
		if (this._data [dataIndex] is MessageData4) {
			return 320;
		}
		if (this._data [dataIndex] is FadeMessageData4) {
			return 320;
		}
		if (this._data [dataIndex] is MessageData5) {
			return 400;
		}
		if (this._data [dataIndex] is FadeMessageData5) {
			return 400;
		}
		if (this._data [dataIndex] is EscrevendoDataPT) {
			return 80;
		}
		if (this._data [dataIndex] is EscrevendoDataEN) {
			return 80;
		}


		if (this._data [dataIndex] is MessageData6) {
			return 480;
		}
		if (this._data [dataIndex] is MessageData7) {
			return 560;
		}
		if (this._data [dataIndex] is MessageData8) {
			return 640;
		}
		if (this._data [dataIndex] is MessageData9) {
			return 720;
		}
		if (this._data [dataIndex] is MessageData10) {
			return 800;
		}
		if (this._data [dataIndex] is FadeMessageData6) {
			return 480;
		}
		if (this._data [dataIndex] is FadeMessageData7) {
			return 560;
		}
		if (this._data [dataIndex] is FadeMessageData8) {
			return 640;
		}
		if (this._data [dataIndex] is FadeMessageData9) {
			return 720;
		}
		if (this._data [dataIndex] is FadeMessageData10) {
			return 800;
		}
		// Types without a branch, such as ChoiceData, or FinalOptionData unless it derives from a
		// listed type, get 210.
		return 210;
	}





	/// <summary>
	/// Gets the cell to be displayed. You can have numerous cell types, allowing variety in your inner scroller
	/// implementations.
	/// </summary>
	/// <param name="scroller">The scroller requesting the cell</param>
	/// <param name="cellIndex">The index of the list. This will likely be different from the dataIndex if the scroller is looping</param>
	/// <param name="dataIndex">The index of the data that the scroller is requesting</param>
	/// <returns>The cell for the scroller to use</returns>
	public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		CellView cellView;


		// Order matters because the first matching test picks the prefab. FinalOptionData is
		// tested before OptionData, so if it derives from OptionData, moving it below would give
		// it the option prefab.
		if (this._data [dataIndex] is MessageData) {
			// If the prefab's component is not the cast type, cellView is null and setting name
			// throws.
			cellView = scroller.GetCellView (MCCC.messageCellViewPrefab) as CellViewMessage;
			cellView.name = "[Message]";
		} else if (this._data [dataIndex] is EscrevendoDataPT) {
			cellView = scroller.GetCellView (PTescrevendoCellViewPrefab) as CellViewEscrevendoPT;
			cellView.name = "[PTEscrevendo]";
		} else if (this._data [dataIndex] is EscrevendoDataEN) {
			cellView = scroller.GetCellView (ENescrevendoCellViewPrefab) as CellViewEscrevendoEN;
			cellView.name = "[ENEscrevendo]";
		} else if (this._data [dataIndex] is TimeData) {
			cellView = scroller.GetCellView (MCCC.timeCellViewPrefab) as CellViewTime;
			cellView.name = "[Time]";
		} else if (this._data [dataIndex] is FinalOptionData) {
			cellView = scroller.GetCellView (MCCC.finalOptionCellViewPrefab) as CellViewFinalOption;
			cellView.name = "[FinalOption]";
		} else if (this._data [dataIndex] is OptionData) {
			cellView = scroller.GetCellView (MCCC.optionCellViewPrefab) as CellViewOptions;
			// Plain assignment replaces any handlers from an earlier use of this view instead of
			// adding to them.
			cellView.cellButtonTextClicked = CellButtonTextClicked;
			cellView.cellButtonFixedIntegerClicked = CellButtonFixedIntegerClicked;
			cellView.name = "[Option]";
		} else if (this._data [dataIndex] is ChoiceData) {
			cellView = scroller.GetCellView (MCCC.choiceCellViewPrefab) as CellViewChoice;
			cellView.name = "[Choice]";
		} else if (this._data [dataIndex] is MessageData1) {
			cellView = scroller.GetCellView (MCCC.messageCellViewPrefab1) as CellViewMessage1;
			cellView.name = "[Message1]";
		} else if (this._data [dataIndex] is NewMessageData) {
			cellView = scroller.GetCellView (MCCC.NewMessageCellViewPrefab) as CellViewNewMessage;
			cellView.name = "[NewMessage]";
		} else if (this._data [dataIndex] is FadeMessageData1) {
			cellView = scroller.GetCellView (MCCC.fadeMessageCellViewPrefab1) as CellViewFadeMessage1;
			cellView.name = "[FadeMessage1]";
		} else if (this._data [dataIndex] is MessageData2) {
			cellView = scroller.GetCellView (MCCC.messageCellViewPrefab2) as CellViewMessage2;
			cellView.name = "[Message2]";
		} else if (this._data [dataIndex] is FadeMessageData2) {
			cellView = scroller.GetCellView (MCCC.fadeMessageCellViewPrefab2) as CellViewFadeMessage2;
			cellView.name = "[FadeMessage2]";
		} else if (this._data [dataIndex] is MessageData3) {
			cellView = scroller.GetCellView (MCCC.messageCellViewPrefab3) as CellViewMessage3;
			cellView.name = "[Message3]";
		} else if (this._data [dataIndex] is FadeMessageData3) {
			cellView = scroller.GetCellView (MCCC.fadeMessageCellViewPrefab3) as CellViewFadeMessage3;
			cellView.name = "[FadeMessage3]";
		} else if (this._data [dataIndex] is MessageData4) {
			cellView = scroller.GetCellView (MCCC.messageCellViewPrefab4) as CellViewMessage4;
			cellView.name = "[Message4]";
		} else if (this._data [dataIndex] is FadeMessageData4) {
			cellView = scroller.GetCellView (MCCC.fadeMessageCellViewPrefab4) as CellViewFadeMessage4;
			cellView.name = "[FadeMessage4]";
		} else if (this._data [dataIndex] is FadeMessageData5) {
			cellView = scroller.GetCellView (MCCC.fadeMessageCellViewPrefab5) as CellViewFadeMessage5;
			cellView.name = "[FadeMessage5]";
		} else if (this._data [dataIndex] is MessageData6) {
			cellView = scroller.GetCellView (MCCC.messageCellViewPrefab6) as CellViewMessage6;
			cellView.name = "[Message6]";
		} else if (this._data [dataIndex] is MessageData7) {
			cellView = scroller.GetCellView (MCCC.messageCellViewPrefab7) as CellViewMessage7;
			cellView.name = "[Message7]";
		} else if (this._data [dataIndex] is MessageData8) {
			cellView = scroller.GetCellView (MCCC.messageCellViewPrefab8) as CellViewMessage8;
			cellView.name = "[Message8]";
		} else if (this._data [dataIndex] is MessageData9) {
			cellView = scroller.GetCellView (MCCC.messageCellViewPrefab9) as CellViewMessage9;
			cellView.name = "[Message9]";
		} else if (this._data [dataIndex] is MessageData10) {
			cellView = scroller.GetCellView (MCCC.messageCellViewPrefab10) as CellViewMessage10;
			cellView.name = "[Message10]";
		} else if (this._data [dataIndex] is FadeMessageData6) {
			cellView = scroller.GetCellView (MCCC.fadeMessageCellViewPrefab6) as CellViewFadeMessage6;
			cellView.name = "[FadeMessage6]";
		} else if (this._data [dataIndex] is FadeMessageData7) {
			cellView = scroller.GetCellView (MCCC.fadeMessageCellViewPrefab7) as CellViewFadeMessage7;
			cellView.name = "[FadeMessage7]";
		} else if (this._data [dataIndex] is FadeMessageData8) {
			cellView = scroller.GetCellView (MCCC.fadeMessageCellViewPrefab8) as CellViewFadeMessage8;
			cellView.name = "[FadeMessage8]";
		} else if (this._data [dataIndex] is FadeMessageData9) {
			cellView = scroller.GetCellView (MCCC.fadeMessageCellViewPrefab9) as CellViewFadeMessage9;
			cellView.name = "[FadeMessage9]";
		} else if (this._data [dataIndex] is FadeMessageData10) {
			cellView = scroller.GetCellView (MCCC.fadeMessageCellViewPrefab10) as CellViewFadeMessage10;
			cellView.name = "[FadeMessage10]";
		} else {
			// MessageData5 has no branch of its own and arrives here, as does any other unmatched
			// type.
			cellView = scroller.GetCellView (MCCC.messageCellViewPrefab5) as CellViewMessage5;
			cellView.name = "[Message5]";
		}

		// in this example, we just pass the data to our cell's view which will update its UI
		cellView.SetData (_data [dataIndex]);
		// return the cell to the scroller
		return cellView;
	}


	#endregion



	/// <summary>
	/// Assigned to option cells but does nothing; only the fixed-integer button has an effect.
	/// </summary>
	private void CellButtonTextClicked (string value)
	{
	}

	private void CellButtonFixedIntegerClicked (int value)
	{
		// Runs as a coroutine so the choice can be sent after the Tempo.M30 wait without blocking
		// the frame.
		StartCoroutine (TiempoLegal (value));
	}

	System.Collections.IEnumerator TiempoLegal (int value)
	{
		// Value 0 acts only while SelectOption.but1 is 1, value 1 only while but2 is 1; anything
		// else does nothing. The flags are read before the wait, not after it.
		if (SelectOption.but1 == 1 && value == 0) {
			Debug.Log ("but 1" + value);
			yield return Tempo.M30;
			// Each array goes with the matching index: Escolheu0 with 0, Escolheu1 with 1.
			HC.EnviarSuaEscolha (Escolheu0, 0);
		} else if (SelectOption.but2 == 1 && value == 1) {
			Debug.Log ("but 2" + value);
			yield return Tempo.M30;

			HC.EnviarSuaEscolha (Escolheu1, 1);
		}
	}
}
