/*
 * Supplies an EnhancedScroller with a list of typed data entries, including message types numbered
 * up to 10, and turns clicks in option cells into a delayed choice passed to HC. Start makes this
 * component the scroller's delegate and seeds _data with one NewMessageData. The scroller then
 * calls GetNumberOfCells, GetCellViewSize and GetCellView for the entries, and the last two must
 * agree on the height and prefab for each runtime data type. Option views call back into
 * CellButtonFixedIntegerClicked, which starts TiempoLegal to check static button flags, wait, and
 * hand Escolheu0 or Escolheu1 to HC.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// Demo script to show how to load a list with multiple cell types
/// </summary>
public class Rory_MultipleCellsController : MonoBehaviour, IEnhancedScrollerDelegate {
    /// <summary>
    /// Escreva aqui a msg em pt
    /// </summary>
    public string[] Escolheu0;
    /// <summary>
    /// Escreva aqui a msg em en
    /// </summary>
    public string[] Escolheu1;
    /// <summary>
    /// Receives the chosen array and its index from TiempoLegal once the wait ends. Nothing in this
    /// class assigns it, so it must be set on the component.
    /// </summary>
    public Hystory_Controller_Rory HC;

    /// <summary>
    /// Holds one entry per cell, in display order. LoadData replaces the whole list, so entries
    /// stored here before Start runs are dropped.
    /// </summary>
    public SmallList<Data> _data;

    public EnhancedScroller scroller;

    /// <summary>
    /// Provides every cell prefab except the two typing prefabs declared on this component,
    /// including the numbered message prefabs 6 to 10.
    /// </summary>
    public MultipleCellsController MCCC;

    /// <summary>
    /// The prefab must carry a CellViewEscrevendoPT component, and the next one a
    /// CellViewEscrevendoEN. Otherwise the cast in GetCellView gives null and the name assignment
    /// after it throws.
    /// </summary>
    public EnhancedScrollerCellView PTescrevendoCellViewPrefab;
    public EnhancedScrollerCellView ENescrevendoCellViewPrefab;

    void Start ()
    {
        // The delegate is registered before _data is built, so the delegate methods depend on
        // LoadData having run by the time the scroller asks for cells.
        scroller.Delegate = this;
        LoadData();
    }

    private void LoadData()
    {
        // Begins with a new list holding one NewMessageData. Its text is read from LC.NovaMensagem
        // at first index (int)LC.ling and second index 2, giving an initial list of one 80-unit
        // cell.
        _data = new SmallList<Data>();

        #region NovaMensagem
        _data.Add(new NewMessageData
        {
            falar = LC.NovaMensagem[(int)LC.ling, 2]
        });
        #endregion
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // One cell per entry. _data must not be null when the scroller asks.
        return _data.Count;
    }

    /// <summary>
    /// Returns the height of the first type check the entry passes, so a subtype of a type checked
    /// earlier gets that earlier height. MessageData takes the entry's own cellSize. Numbered
    /// message types step by 80 and each Fade variant matches its plain twin, e.g. MessageData2 and
    /// FadeMessageData2 both give 2 × 80 = 160.
    /// </summary>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        if (_data[dataIndex] is MessageData)
            return _data[dataIndex].cellSize;
        if (_data[dataIndex] is TimeData)
            return 115f;
        if (_data[dataIndex] is OptionData)
            return 400f;
        if (_data[dataIndex] is OptionOneData)
            return 200f;
        if (_data[dataIndex] is MessageData1)
            return 80f;
        if (_data[dataIndex] is NewMessageData)
            return 80f;
        if (_data[dataIndex] is FadeMessageData1)
            return 80f;
        if (_data[dataIndex] is MessageData2)
            return 160f;
        if (_data[dataIndex] is FadeMessageData2)
            return 160f;
        if (_data[dataIndex] is MessageData3)
            return 240f;
        if (_data[dataIndex] is FadeMessageData3)
            return 240f;
        if (_data[dataIndex] is MessageData4)
            return 320f;
        if (_data[dataIndex] is FadeMessageData4)
            return 320f;
        if (_data[dataIndex] is MessageData5)
            return 400f;
        if (_data[dataIndex] is FadeMessageData5)
            return 400f;
        if (_data[dataIndex] is EscrevendoDataPT)
            return 80f;
        if (_data[dataIndex] is EscrevendoDataEN)
            return 80f;

        // Continues the 80-per-step pattern past 5, e.g. MessageData7 gives 7 × 80 = 560 and
        // MessageData10 gives 800.
        if (_data[dataIndex] is MessageData6)
            return 480f;
        if (_data[dataIndex] is MessageData7)
            return 560f;
        if (_data[dataIndex] is MessageData8)
            return 640f;
        if (_data[dataIndex] is MessageData9)
            return 720f;
        if (_data[dataIndex] is MessageData10)
            return 800f;

        // Fade variants 6 to 10 repeat the plain heights, so FadeMessageData9 gives 9 × 80 = 720.
        if (_data[dataIndex] is FadeMessageData6)
            return 480f;
        if (_data[dataIndex] is FadeMessageData7)
            return 560f;
        if (_data[dataIndex] is FadeMessageData8)
            return 640f;
        if (_data[dataIndex] is FadeMessageData9)
            return 720f;
        if (_data[dataIndex] is FadeMessageData10)
            return 800f;

        // Any type not tested above, such as ChoiceData or FinalOptionData, gets this height.
        return 210f;

    }

    /// <summary>
    /// Selects a prefab by the entry's runtime type and asks the scroller for a view of it.
    /// EnhancedScroller may return a view recycled from another cell, so names, handlers and data
    /// are set again on each call. Only the first matching branch is used, so the branch order
    /// decides which prefab a subtype receives.
    /// </summary>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        CellView cellView;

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
            // Checked ahead of OptionData. If FinalOptionData is an OptionData, such an entry
            // still takes this prefab and gets no click handlers.
            cellView = scroller.GetCellView(MCCC.finalOptionCellViewPrefab) as CellViewFinalOption;
            cellView.name = "[FinalOption]";
        }
        else if (_data[dataIndex] is OptionData)
        {
            cellView = scroller.GetCellView(MCCC.optionCellViewPrefab) as CellViewOptions;
            // Assigning with = rather than += overwrites any handler left on a recycled view, so a
            // click does not trigger this controller several times.
            cellView.cellButtonTextClicked = CellButtonTextClicked;
            cellView.cellButtonFixedIntegerClicked = CellButtonFixedIntegerClicked;
            cellView.name = "[Option]";
        }
        else if (_data[dataIndex] is OptionOneData)
        {
            cellView = scroller.GetCellView(MCCC.oneOptionCellViewPrefab) as CellViewOneOption;
            // Wired to the same handlers as the two-option cell; TiempoLegal separates the cases
            // through the static flags.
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
            // Views 6 to 10 follow the pattern of 1 to 4, and the heights GetCellViewSize gives
            // them run from 480 to 800.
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
            // The Fade views for 6 to 10 come from their own prefabs but share heights with the
            // plain views of the same number.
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
            // MessageData5 has no branch of its own and lands here, as does any type not matched
            // above.
            cellView = scroller.GetCellView(MCCC.messageCellViewPrefab5) as CellViewMessage5;
            cellView.name = "[Message5]";
        }

        // Runs after every branch, so a recycled view is refilled with the current entry instead
        // of showing older content.
        cellView.SetData(_data[dataIndex]);

        return cellView;
    }

    private void CellButtonTextClicked(string value)
    {
        
    }

    private void CellButtonFixedIntegerClicked(int value)
    {
        // Running TiempoLegal as a coroutine lets the wait pass without holding up the button
        // callback.
        StartCoroutine(TiempoLegal(value));
    }

    /// <summary>
    /// Reads the static SelectOption and SelectOneOption flags once, before yielding, and only the
    /// first branch that matches both a flag and the value runs. For example, value 0 with
    /// SelectOption.but1 == 1 yields Tempo.M30 and then calls HC.EnviarSuaEscolha(Escolheu0, 0). A
    /// value with no matching flag sends nothing.
    /// </summary>
    IEnumerator TiempoLegal(int value)
    {
        if (SelectOption.but1 == 1 && value == 0)
        {
            yield return Tempo.M30;
            HC.EnviarSuaEscolha(Escolheu0, 0);
        }
        else if (SelectOption.but2 == 1 && value == 1)
        {
            yield return Tempo.M30;
            HC.EnviarSuaEscolha(Escolheu1, 1);
        }
        else if (SelectOneOption.but1 == 1 && value == 0)
        {
            // Reached only when SelectOption.but1 is not 1, so a single-option cell delivers the
            // same choice as the first button of a two-option cell.
            Debug.Log("but 1" + value);
            yield return Tempo.M30;
            HC.EnviarSuaEscolha(Escolheu0, 0);
        }
    }
}
