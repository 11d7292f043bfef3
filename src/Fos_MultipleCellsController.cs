/*
 * Feeds an EnhancedScroller with a list of chat-style entries and answers its requests for item
 * count, item height and cell view. Start makes this object the scroller's delegate and then
 * builds _data with a single NewMessageData entry, so the list is null until Start has run.
 * Heights and prefabs are both chosen by testing each entry's runtime type in a fixed order, and
 * the first test that matches wins. Option cells get the two click handlers here. An integer click
 * starts a coroutine that checks static button flags, waits Tempo.M30, and then passes Escolheu0
 * or Escolheu1 with its index to HC.EnviarSuaEscolha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// This controller class will send the scroller all the cell view information
/// </summary>
public class Fos_MultipleCellsController : MonoBehaviour, IEnhancedScrollerDelegate
{
    /// <summary>
    /// Sent to HC with index 0 by either of the two branches of TiempoLegal that fire for value 0.
    /// </summary>
    public string[] Escolheu0;
    /// <summary>
    /// Sent to HC with index 1, only when SelectOption.but2 is 1 and the clicked value is 1.
    /// </summary>
    public string[] Escolheu1;
    
    /// <summary>
    /// Receives the chosen string array and its index once the delay in TiempoLegal has passed.
    /// </summary>
    public Hystory_Controller_Foster HC; 

    /// <summary>
    /// The scroller will be passed the data here as a SmallList since there aren't alot of items.
    /// Using SmallList is a little easier than a regular List for a small amount of data.
    /// </summary>
    public SmallList<Data>_data;
    /// <summary>
    /// Its Delegate is set to this object in Start, and that is what makes the three handler
    /// methods below get called.
    /// </summary>
    public EnhancedScroller scroller;

    /// <summary>
    /// Supplies every cell prefab except the two typing prefabs held in this class.
    /// </summary>
    public MultipleCellsController MCCC;

    /// <summary>
    /// Used only for EscrevendoDataPT entries.
    /// </summary>
    public EnhancedScrollerCellView PTescrevendoCellViewPrefab;
    /// <summary>
    /// Used only for EscrevendoDataEN entries.
    /// </summary>
    public EnhancedScrollerCellView ENescrevendoCellViewPrefab;

    void Start()
    {
        // tell the scroller that this script will be its delegate
        scroller.Delegate = this;

        // Runs after the delegate is assigned, and replaces whatever _data held before Start with
        // a new one-entry list.
        LoadData();        
    }

    /// <summary>
    /// Initialize our small list of data
    /// </summary>
    private void LoadData()
    {
        
        // A new list is made on every call, so any earlier entries are dropped rather than
        // appended to.
        _data = new SmallList<Data>();
 
        // The text comes from row (int)LC.ling, column 2, of the two-dimensional LC.NovaMensagem
        // array, so the seeded entry follows the current value of LC.ling.
        _data.Add(new NewMessageData
        {
            falar = LC.NovaMensagem[(int)LC.ling, 2]
        }); 

    }


    #region EnhancedScroller Handlers

    /// <summary>
    /// This tells the scroller the number of cells that should have room allocated. This should be the length of your data array.
    /// </summary>
    /// <param name="scroller">The scroller that is requesting the data size</param>
    /// <returns>The number of cells</returns>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // we just pass the number of our data elements
        return _data.Count;
    }

    /// <summary>
    /// Because `is` also matches derived types, the order of these tests decides the result. A
    /// MessageData entry reports its own cellSize, while every other matched type gets a fixed
    /// height. FinalOptionData and ChoiceData have no test of their own, so they fall to 210 unless
    /// they match an earlier type.
    /// </summary>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        if (_data[dataIndex] is MessageData)
        {
            // MessageData is the only type whose height comes from the entry itself rather than
            // from a constant.
            return _data[dataIndex].cellSize;
        }
        else if (_data[dataIndex] is TimeData)
        {
            return 115;
        }
        else if (_data[dataIndex] is OptionData)
        {
            return 400;
        }
        else if (_data[dataIndex] is OptionOneData)
        {
            return 200;
        }

        else if (_data[dataIndex] is MessageData1)
        {
            // The numbered message and fade types are 80 times their number. For example,
            // MessageData3 and FadeMessageData3 give 240, and MessageData10 gives 800.
            return 80;
        }

        else if (_data[dataIndex] is NewMessageData)
        {
            return 80;
        }

        else if (_data[dataIndex] is FadeMessageData1)
        {
            return 80;
        }

        else if (_data[dataIndex] is MessageData2)
        {
            return 160;
        }

        else if (_data[dataIndex] is FadeMessageData2)
        {
            return 160;
        }

        else if (_data[dataIndex] is MessageData3)
        {
            return 240;
        }

        else if (_data[dataIndex] is FadeMessageData3)
        {
            return 240;
        }

        else if (_data[dataIndex] is MessageData4)
        {
            return 320;
        }

        else if (_data[dataIndex] is FadeMessageData4)
        {
            return 320;
        }

        else if (_data[dataIndex] is MessageData5)
        {
            return 400;
        }

        else if (_data[dataIndex] is FadeMessageData5)
        {
            return 400;
        }

        else if (_data[dataIndex] is EscrevendoDataPT)
        {
            return 80;
        }

        else if (_data[dataIndex] is EscrevendoDataEN)
        {
            return 80;
        }

        else if (_data[dataIndex] is MessageData6)
        {
            return 480;
        }

        else if (_data[dataIndex] is MessageData7)
        {
            return 560;
        }

        else if (_data[dataIndex] is MessageData8)
        {
            return 640;
        }

        else if (_data[dataIndex] is MessageData9)
        {
            return 720;
        }

        else if (_data[dataIndex] is MessageData10)
        {
            return 800;
        }

        else if (_data[dataIndex] is FadeMessageData6)
        {
            return 480;
        }

        else if (_data[dataIndex] is FadeMessageData7)
        {
            return 560;
        }

        else if (_data[dataIndex] is FadeMessageData8)
        {
            return 640;
        }

        else if (_data[dataIndex] is FadeMessageData9)
        {
            return 720;
        }

        else if (_data[dataIndex] is FadeMessageData10)
        {
            return 800;
        }

        else
        {
            // Any entry that none of the tests above match, for example a plain Data, ends up
            // here.
            return 210;
        }
        
    }
    /// <summary>
    /// This is where the scroller requests each cell. Here we just serve up the cell
    /// that matches the kind of data.
    /// </summary>
    /// <param name="scroller">The scroller requesting the cell</param>
    /// <param name="dataIndex">The index of the cell that is being requested</param>
    /// <param name="cellIndex">The index of the cell relative to its position within its grouping</param>
    /// <returns></returns>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {   
        // Declared as the shared CellView base so that every branch can set its name and the
        // single SetData call at the end can fill it.
        CellView cellView;
        // The test order here is not the same as in GetCellViewSize. FinalOptionData is checked
        // before OptionData, so an entry matching both gets the final-option prefab.
        if (_data[dataIndex] is MessageData)
        {
            cellView = scroller.GetCellView(MCCC.messageCellViewPrefab) as CellViewMessage;
            cellView.name = "[Message]";
        }

        else if (_data[dataIndex] is EscrevendoDataPT)
        {
            cellView = scroller.GetCellView(PTescrevendoCellViewPrefab) as CellViewEscrevendoPT;
            cellView.name = "[PTEscrevendo]";
        }

        else if (_data[dataIndex] is EscrevendoDataEN)
        {
            cellView = scroller.GetCellView(ENescrevendoCellViewPrefab) as CellViewEscrevendoEN;
            cellView.name = "[ENEscrevendo]";
        }

        else if (_data[dataIndex] is TimeData)
        {
            cellView = scroller.GetCellView(MCCC.timeCellViewPrefab) as CellViewTime;
            cellView.name = "[Time]";
        }

        else if (_data[dataIndex] is FinalOptionData)
        {
            cellView = scroller.GetCellView(MCCC.finalOptionCellViewPrefab) as CellViewFinalOption;
            cellView.name = "[FinalOption]";
        }

        else if (_data[dataIndex] is OptionData)
        /// Aqui define pro Option fazer oq quando clicar no botão
        {
            cellView = scroller.GetCellView(MCCC.optionCellViewPrefab) as CellViewOptions;
            // Only Option and OneOption cells get these callbacks, so only their button clicks can
            // reach TiempoLegal. The assignment is repeated every time the scroller hands back a
            // view for one of these entries.
            cellView.cellButtonTextClicked = CellButtonTextClicked;
            cellView.cellButtonFixedIntegerClicked = CellButtonFixedIntegerClicked;
            cellView.name = "[Option]";
        }

        else if (_data[dataIndex] is OptionOneData)
        {
            // Uses the same two handlers as the Option cell, so a OneOption click runs through the
            // same TiempoLegal checks.
            cellView = scroller.GetCellView(MCCC.oneOptionCellViewPrefab) as CellViewOneOption;
            cellView.cellButtonTextClicked = CellButtonTextClicked;
            cellView.cellButtonFixedIntegerClicked = CellButtonFixedIntegerClicked;
            cellView.name = "[OneOption]";
        }

        else if (_data[dataIndex] is ChoiceData)
        {
            cellView = scroller.GetCellView(MCCC.choiceCellViewPrefab) as CellViewChoice;
            cellView.name = "[Choice]";
        }

        else if (_data[dataIndex] is MessageData1)
        {
           cellView = scroller.GetCellView(MCCC.messageCellViewPrefab1) as CellViewMessage1;
            cellView.name = "[Message1]";
        }

        else if (_data[dataIndex] is NewMessageData)
        {
           cellView = scroller.GetCellView(MCCC.NewMessageCellViewPrefab) as CellViewNewMessage;
            cellView.name = "[NewMessage]";
        }

        else if (_data[dataIndex] is FadeMessageData1)
        {
           cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab1) as CellViewFadeMessage1;
            cellView.name = "[FadeMessage1]";
        }

        else if (_data[dataIndex] is MessageData2)
        {
           cellView = scroller.GetCellView(MCCC.messageCellViewPrefab2) as CellViewMessage2;
            cellView.name = "[Message2]";
        }

        else if (_data[dataIndex] is FadeMessageData2)
        {
           cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab2) as CellViewFadeMessage2;
            cellView.name = "[FadeMessage2]";
        }

        else if (_data[dataIndex] is MessageData3)
        {
           cellView = scroller.GetCellView(MCCC.messageCellViewPrefab3) as CellViewMessage3;
            cellView.name = "[Message3]";
        }

        else if (_data[dataIndex] is FadeMessageData3)
        {
           cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab3) as CellViewFadeMessage3;
            cellView.name = "[FadeMessage3]";
        }

        else if (_data[dataIndex] is MessageData4)
        {
           cellView = scroller.GetCellView(MCCC.messageCellViewPrefab4) as CellViewMessage4;
            cellView.name = "[Message4]";
        }

        else if (_data[dataIndex] is FadeMessageData4)
        {
           cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab4) as CellViewFadeMessage4;
            cellView.name = "[FadeMessage4]";
        }

        else if (_data[dataIndex] is FadeMessageData5)
        {
           cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab5) as CellViewFadeMessage5;
            cellView.name = "[FadeMessage5]";
        }

        else if (_data[dataIndex] is MessageData6)
        {
           cellView = scroller.GetCellView(MCCC.messageCellViewPrefab6) as CellViewMessage6;
            cellView.name = "[Message6]";
        }

        else if (_data[dataIndex] is MessageData7)
        {
           cellView = scroller.GetCellView(MCCC.messageCellViewPrefab7) as CellViewMessage7;
            cellView.name = "[Message7]";
        }

        else if (_data[dataIndex] is MessageData8)
        {
           cellView = scroller.GetCellView(MCCC.messageCellViewPrefab8) as CellViewMessage8;
            cellView.name = "[Message8]";
        }

        else if (_data[dataIndex] is MessageData9)
        {
           cellView = scroller.GetCellView(MCCC.messageCellViewPrefab9) as CellViewMessage9;
            cellView.name = "[Message9]";
        }

        else if (_data[dataIndex] is MessageData10)
        {
           cellView = scroller.GetCellView(MCCC.messageCellViewPrefab10) as CellViewMessage10;
            cellView.name = "[Message10]";
        }

        else if (_data[dataIndex] is FadeMessageData6)
        {
           cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab6) as CellViewFadeMessage6;
            cellView.name = "[FadeMessage6]";
        }

        else if (_data[dataIndex] is FadeMessageData7)
        {
           cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab7) as CellViewFadeMessage7;
            cellView.name = "[FadeMessage7]";
        }

        else if (_data[dataIndex] is FadeMessageData8)
        {
           cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab8) as CellViewFadeMessage8;
            cellView.name = "[FadeMessage8]";
        }

        else if (_data[dataIndex] is FadeMessageData9)
        {
           cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab9) as CellViewFadeMessage9;
            cellView.name = "[FadeMessage9]";
        }

        else if (_data[dataIndex] is FadeMessageData10)
        {
           cellView = scroller.GetCellView(MCCC.fadeMessageCellViewPrefab10) as CellViewFadeMessage10;
            cellView.name = "[FadeMessage10]";
        }

        else
        {
            // MessageData5 has no branch of its own above, so it reaches this fallback and gets
            // messageCellViewPrefab5, as does any other entry that no test matched.
            cellView = scroller.GetCellView(MCCC.messageCellViewPrefab5) as CellViewMessage5;
            cellView.name = "[Message5]";
        }
        // The view is filled from the same entry whose type chose the prefab.
        cellView.SetData( _data[dataIndex]);
        return cellView;

    }

    /// <summary>
    /// Text clicks are accepted from the cells but have no effect here.
    /// </summary>
    private void CellButtonTextClicked(string value)
    {
        
    }

    private void CellButtonFixedIntegerClicked(int value)
    {
        // Runs as a coroutine on this MonoBehaviour, so it stops if this component is destroyed or
        // its GameObject is deactivated before the wait ends.
        StartCoroutine(TiempoLegal(value));
    }

    /// <summary>
    /// Checks the static button flags against the clicked value, and the first branch that matches
    /// wins. For value 0 with SelectOption.but1 equal to 1, it logs "but 10", waits, and sends
    /// Escolheu0 with index 0. For value 1 with SelectOption.but2 equal to 1, it sends Escolheu1
    /// with index 1. If no branch matches, for example value 1 while but2 is 0, the coroutine ends
    /// at once without waiting or sending anything.
    /// </summary>
    private IEnumerator TiempoLegal(int value){
                   

                    if(SelectOption.but1 == 1 && value == 0)
                    {
                        Debug.Log("but 1" + value);
                        // The flags are read before this wait, so HC is called after Tempo.M30
                        // even if they change during it.
                        yield return Tempo.M30;
                        HC.EnviarSuaEscolha(Escolheu0, 0);

                    } else if(SelectOption.but2 == 1 && value == 1)
                    {
                        
                        Debug.Log("but 2" + value);
                        yield return Tempo.M30;
                        HC.EnviarSuaEscolha(Escolheu1, 1);
                    } else if(SelectOneOption.but1 == 1 && value == 0)
                    {
                        
                        // Reached only when neither SelectOption branch matched. It sends the same
                        // Escolheu0 and index 0 as the first branch.
                        Debug.Log("but 1" + value);
                        yield return Tempo.M30;
                        HC.EnviarSuaEscolha(Escolheu0, 0);

                    }
                   
    }
    

    #endregion
}
