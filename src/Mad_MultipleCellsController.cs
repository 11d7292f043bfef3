using EnhancedUI.EnhancedScroller;
using UnityEngine;
using System.Collections;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// Scroller delegate that keeps its own _data list but takes almost every cell prefab from MCCC.
/// Only the two Escrevendo prefabs below are set on this component, so changing a prefab field on
/// MCCC changes cells here too.
/// </summary>
public class Mad_MultipleCellsController : MonoBehaviour, IEnhancedScrollerDelegate
{
	public string[] Escolheu0;
	public string[] Escolheu1;
    public Hystory_Controller_Maddison HC;
	public EnhancedUI.SmallList<Data> _data;

	public EnhancedScroller scroller;

    public MultipleCellsController MCCC;

    public EnhancedScrollerCellView PTescrevendoCellViewPrefab;
    public EnhancedScrollerCellView ENescrevendoCellViewPrefab;
   
    void Start()
	{
		// tell the scroller to use this class as its delegate
		scroller.Delegate = this;
        
        // load demo data
        LoadData();
	}
	
	/// <summary>
	/// Builds a new list, so anything placed in _data before Start is dropped.
	/// </summary>
	void LoadData()
	{
		// create some data
		_data = new EnhancedUI.SmallList<Data>();

        // The list starts with a single NewMessageData whose text comes from LC.NovaMensagem, with
        // LC.ling cast to int as the row and 2 as the column. That row must exist when Start runs.
        _data.Add(new NewMessageData() { falar = LC.NovaMensagem[(int)LC.ling, 2] });
    }
	
	#region EnhancedScroller Handlers
	
	/// <summary>
	/// This tells the scroller the number of cells that should have room allocated. This should be the length of your data array.
	/// </summary>
	/// <param name="scroller">The scroller that is requesting the data size</param>
	/// <returns>The number of cells</returns>
	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		// in this example, we just pass the number of our data elements
		return _data.Count;
	}
	
	/// <summary>
	/// This tells the scroller the size a cell should be. This demo uses a different size for each row. You could
	/// modify this to have different cell view prefabs, with each having a different size.
	/// </summary>
	/// <param name="scroller">The scroller requesting the info</param>
	/// <param name="dataIndex">The index of the data that the scroller is requesting</param>
	/// <returns>The size of the cell</returns>
	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
        // Numbered types get 80 per step: MessageData3 and FadeMessageData3 get 3 × 80 = 240, and
        // MessageData10 gets 800. MessageData is the only type that brings its own height, through
        // cellSize. FinalOptionData and ChoiceData have no test here and get 210 unless an earlier
        // test matches them.
        if (_data[dataIndex] is MessageData) { return _data[dataIndex].cellSize; } //Message
        if (_data[dataIndex] is TimeData) { return 115; } //Time
        if (_data[dataIndex] is OptionData) { return 400; } //Option
        if (_data[dataIndex] is MessageData1) {  return 80; } //Message1
        if (_data[dataIndex] is NewMessageData) {  return 80; } //NewMessage
        if (_data[dataIndex] is FadeMessageData1) {  return 80; } //FadeMessage1
        if (_data[dataIndex] is MessageData2) { return 160; } //Messag2
        if (_data[dataIndex] is FadeMessageData2) {  return 160; } //FadeMessage2
        if (_data[dataIndex] is MessageData3) {  return 240; } //Message3
        if (_data[dataIndex] is FadeMessageData3) {  return 240; } //FadeMessage3
        if (_data[dataIndex] is MessageData4) {  return 320; } //Message4
        if (_data[dataIndex] is FadeMessageData4) {  return 320; } //FadeMessage4
        if (_data[dataIndex] is MessageData5) {  return 400; } //Message5
        if (_data[dataIndex] is FadeMessageData5) {  return 400; } //FadeMessage5
        if (_data[dataIndex] is EscrevendoDataPT) { return 80; } //Esclrevendo
        if (_data[dataIndex] is EscrevendoDataEN) { return 80; } //Esclrevendo
        if (_data[dataIndex] is MessageData6) {  return 480; } //Message6
        if (_data[dataIndex] is MessageData7) {  return 560; } //Message7
        if (_data[dataIndex] is MessageData8) {  return 640; } //Message8
        if (_data[dataIndex] is MessageData9) {  return 720; } //Message9
        if (_data[dataIndex] is MessageData10) {  return 800; } //Message10
        if (_data[dataIndex] is FadeMessageData6) {  return 480; } //FadeMessage6
        if (_data[dataIndex] is FadeMessageData7) {  return 560; } //FadeMessage7
        if (_data[dataIndex] is FadeMessageData8) {  return 640; } //FadeMessage8
        if (_data[dataIndex] is FadeMessageData9) {  return 720; } //FadeMessage9
        if (_data[dataIndex] is FadeMessageData10) {  return 800; } //FadeMessage10
        // Fallback height for any type with no test above.
        return 210;
	}
	
	/// <summary>
	/// Gets the cell to be displayed. You can have numerous cell types, allowing variety in your list.
	/// Some examples of this would be headers, footers, and other grouping cells.
	/// </summary>
	/// <param name="scroller">The scroller requesting the cell</param>
	/// <param name="dataIndex">The index of the data that the scroller is requesting</param>
	/// <param name="cellIndex">The index of the list. This will likely be different from the dataIndex if the scroller is looping</param>
	/// <returns>The cell for the scroller to use</returns>
	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
        // Branches run top to bottom and `is` also matches derived types, so the first test that
        // fits decides the prefab. The height given for the same type in GetCellViewSize must
        // match the prefab drawn here, or the scroller reserves the wrong room.
        if (_data[dataIndex] is MessageData)
        {
            // MCCC must be assigned before the scroller asks for cells, or this line throws. Each
            // `as` cast gives null when the prefab's view is another class, and the name
            // assignment then throws, so every prefab must carry the view class named in its
            // branch.
            CellViewMessage cellView = scroller.GetCellView(MCCC.messageCellViewPrefab) as CellViewMessage;
            cellView.name = "[Message]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is EscrevendoDataPT)
        {
            CellViewEscrevendoPT cellView = scroller.GetCellView(PTescrevendoCellViewPrefab) as CellViewEscrevendoPT;
            cellView.name = "[PTEscrevendo]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is EscrevendoDataEN)
        {
            CellViewEscrevendoEN cellView = scroller.GetCellView(ENescrevendoCellViewPrefab) as CellViewEscrevendoEN;
            cellView.name = "[ENEscrevendo]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is TimeData)
        {
            CellViewTime cellView = scroller.GetCellView(MCCC.timeCellViewPrefab) as CellViewTime;
            cellView.name = "[Time]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        // Kept ahead of the OptionData branch so that, should FinalOptionData be an OptionData, it
        // still gets its own prefab instead of the option one.
        if (_data[dataIndex] is FinalOptionData) 
        {
            CellViewFinalOption cellView = scroller.GetCellView(MCCC.finalOptionCellViewPrefab) as CellViewFinalOption;
            cellView.name = "[FinalOption]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is OptionData)
        {
            CellViewOptions cellView = scroller.GetCellView(MCCC.optionCellViewPrefab) as CellViewOptions;
            // Callbacks are set on every request because the scroller may return a recycled view
            // that last showed another item.
            cellView.cellButtonTextClicked = CellButtonTextClicked;
            cellView.cellButtonFixedIntegerClicked = CellButtonFixedIntegerClicked;
            cellView.name = "[Option]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is ChoiceData)
        {
            CellViewChoice cellView = scroller.GetCellView(MCCC.choiceCellViewPrefab) as CellViewChoice;
            cellView.name = "[Choice]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is MessageData1)
        {
            CellViewMessage1 cellView = scroller.GetCellView(MCCC.messageCellViewPrefab1) as CellViewMessage1;
            cellView.name = "[Message1]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is NewMessageData)
        {
            CellViewNewMessage cellView = scroller.GetCellView(MCCC.NewMessageCellViewPrefab) as CellViewNewMessage;
            cellView.name = "[NewMessage]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is FadeMessageData1)
        {
            CellViewFadeMessage1 cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab1) as CellViewFadeMessage1;
            cellView.name = "[FadeMessage1]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is MessageData2)
        {
            CellViewMessage2 cellView = scroller.GetCellView(MCCC.messageCellViewPrefab2) as CellViewMessage2;
            cellView.name = "[Message2]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is FadeMessageData2)
        {
            CellViewFadeMessage2 cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab2) as CellViewFadeMessage2;
            cellView.name = "[FadeMessage2]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is MessageData3)
        {
            CellViewMessage3 cellView = scroller.GetCellView(MCCC.messageCellViewPrefab3) as CellViewMessage3;
            cellView.name = "[Message3]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is FadeMessageData3)
        {
            CellViewFadeMessage3 cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab3) as CellViewFadeMessage3;
            cellView.name = "[FadeMessage3]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is MessageData4)
        {
            CellViewMessage4 cellView = scroller.GetCellView(MCCC.messageCellViewPrefab4) as CellViewMessage4;
            cellView.name = "[Message4]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is FadeMessageData4)
        {
            CellViewFadeMessage4 cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab4) as CellViewFadeMessage4;
            cellView.name = "[FadeMessage4]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is FadeMessageData5)
        {
            CellViewFadeMessage5 cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab5) as CellViewFadeMessage5;
            cellView.name = "[FadeMessage5]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is MessageData6)
        {
            CellViewMessage6 cellView = scroller.GetCellView(MCCC.messageCellViewPrefab6) as CellViewMessage6;
            cellView.name = "[Message6]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is MessageData7)
        {
            CellViewMessage7 cellView = scroller.GetCellView(MCCC.messageCellViewPrefab7) as CellViewMessage7;
            cellView.name = "[Message7]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is MessageData8)
        {
            CellViewMessage8 cellView = scroller.GetCellView(MCCC.messageCellViewPrefab8) as CellViewMessage8;
            cellView.name = "[Message8]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is MessageData9)
        {
            CellViewMessage9 cellView = scroller.GetCellView(MCCC.messageCellViewPrefab9) as CellViewMessage9;
            cellView.name = "[Message9]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is MessageData10)
        {
            CellViewMessage10 cellView = scroller.GetCellView(MCCC.messageCellViewPrefab10) as CellViewMessage10;
            cellView.name = "[Message10]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is FadeMessageData6)
        {
            CellViewFadeMessage6 cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab6) as CellViewFadeMessage6;
            cellView.name = "[FadeMessage6]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is FadeMessageData7)
        {
            CellViewFadeMessage7 cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab7) as CellViewFadeMessage7;
            cellView.name = "[FadeMessage7]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is FadeMessageData8)
        {
            CellViewFadeMessage8 cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab8) as CellViewFadeMessage8;
            cellView.name = "[FadeMessage8]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is FadeMessageData9)
        {
            CellViewFadeMessage9 cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab9) as CellViewFadeMessage9;
            cellView.name = "[FadeMessage9]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
        if (_data[dataIndex] is FadeMessageData10)
        {
            CellViewFadeMessage10 cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab10) as CellViewFadeMessage10;
            cellView.name = "[FadeMessage10]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }

        {
            // This block has no condition, so every data type without a branch above, MessageData5
            // included, is drawn with the Message5 prefab. A new data type needs its own branch
            // before this point and a matching height in GetCellViewSize.
            CellViewMessage5 cellView = scroller.GetCellView(MCCC.messageCellViewPrefab5) as CellViewMessage5;
            cellView.name = "[Message5]";
            cellView.SetData(_data[dataIndex]);
            return cellView;
        }
    }

    #endregion

    #region Cell Button Callback
    // This function will be called whenever the cell is clicked, passing the string GameObject name
    private void CellButtonTextClicked(string value)
	{
	}

	// This function will be called whenever the cell is clicked, passing the int cell index
	private void CellButtonFixedIntegerClicked(int value)
	{
        // Each click starts its own coroutine, so several clicks that pass the check inside one
        // wait each send a choice.
        StartCoroutine(TiempoLegal(value));      
    }

    //Corotina de atraso na resposta
    IEnumerator TiempoLegal (int value)
    {
        // The flag is read once, when the click arrives. A choice that passes here is sent after
        // Tempo.M30 even if the flag changes during the wait. Any other value, or a value whose
        // flag is not 1, ends the coroutine without sending.
        if (SelectOption.but1 == 1 && value == 0)
        {
            Debug.Log("but 1" + value);
            yield return Tempo.M30;
            // Button 0 sends Escolheu0 with index 0, and button 1 pairs Escolheu1 with index 1 the
            // same way.
            HC.EnviarSuaEscolha(Escolheu0, 0);
        }
        else if (SelectOption.but2 == 1 && value == 1)
        {
            Debug.Log("but 2" + value);
            yield return Tempo.M30;
            HC.EnviarSuaEscolha(Escolheu1, 1);
        }
    }
    #endregion
}
