/*
 * Supplies an EnhancedScroller with a list of typed data entries and turns clicks in option cells
 * into a delayed choice passed to HC. Start registers this component as the scroller's delegate
 * and seeds _data with one NewMessageData. The scroller then calls GetNumberOfCells,
 * GetCellViewSize and GetCellView for the entries, and the last two must map each runtime data
 * type to a matching height and prefab. Option views are wired back to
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
public class Police_MultipleCellsController : MonoBehaviour, IEnhancedScrollerDelegate {
    /// <summary>
    /// Escreva aqui a msg em pt
    /// </summary>
    public string[] Escolheu0;
    /// <summary>
    /// Escreva aqui a msg em en
    /// </summary>
    public string[] Escolheu1;
    /// <summary>
    /// Receives the chosen array and its index from TiempoLegal after the wait. Nothing in this
    /// class assigns it, so it has to be set on the component.
    /// </summary>
    public Hystory_Controller_Police HC;

    /// <summary>
    /// Holds one entry per cell, in display order. LoadData replaces it wholesale, so anything
    /// stored here before Start runs is discarded.
    /// </summary>
    public SmallList<Data> _data;

    public EnhancedScroller scroller;

    /// <summary>
    /// Provides every cell prefab except the two typing prefabs declared on this component.
    /// </summary>
    public MultipleCellsController MCCC;

    /// <summary>
    /// The prefab must carry a CellViewEscrevendoPT component, and the next one a
    /// CellViewEscrevendoEN. Otherwise the cast in GetCellView yields null and setting its name
    /// throws.
    /// </summary>
    public EnhancedScrollerCellView PTescrevendoCellViewPrefab;
    public EnhancedScrollerCellView ENescrevendoCellViewPrefab;

    void Start ()
    {
        // The delegate is set before _data exists, so the delegate methods rely on LoadData having
        // run by the time the scroller queries them.
        scroller.Delegate = this;
        LoadData();
    }

    private void LoadData()
    {
        // Starts from a fresh list holding a single NewMessageData. Its text comes from
        // LC.NovaMensagem at first index (int)LC.ling and second index 2, so the first cell shown
        // is 80 units high.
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
        // One cell per entry. _data must already be non-null.
        return _data.Count;
    }

    /// <summary>
    /// The height comes from the first type check the entry passes, so a subtype of an
    /// earlier-checked type takes that earlier height. MessageData uses the entry's own cellSize.
    /// Numbered types grow by 80 per step, and each Fade variant matches its plain twin, e.g.
    /// MessageData3 and FadeMessageData3 both give 3 × 80 = 240.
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

        // Types with no check above, such as ChoiceData and FinalOptionData, get this height.
        return 210f;

    }

    /// <summary>
    /// Picks a prefab by the entry's runtime type and asks the scroller for a view of it.
    /// EnhancedScroller may hand back a recycled view, so the per-type setup below is redone on
    /// every call. Only the first matching branch runs.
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
            // Tested before OptionData. If FinalOptionData is an OptionData, such an entry still
            // gets this prefab and no click handlers.
            cellView = scroller.GetCellView(MCCC.finalOptionCellViewPrefab) as CellViewFinalOption;
            cellView.name = "[FinalOption]";
        }
        else if (_data[dataIndex] is OptionData)
        {
            cellView = scroller.GetCellView(MCCC.optionCellViewPrefab) as CellViewOptions;
            // Plain assignment replaces any handler a recycled view still held, so handlers do not
            // pile up across reuses.
            cellView.cellButtonTextClicked = CellButtonTextClicked;
            cellView.cellButtonFixedIntegerClicked = CellButtonFixedIntegerClicked;
            cellView.name = "[Option]";
        }
        else if (_data[dataIndex] is OptionOneData)
        {
            cellView = scroller.GetCellView(MCCC.oneOptionCellViewPrefab) as CellViewOneOption;
            // Shares the same handlers as the two-option cell; TiempoLegal tells the cases apart
            // by the static flags.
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
        else
        {
            // MessageData5 has no branch of its own and lands here, as does any type not tested
            // above.
            cellView = scroller.GetCellView(MCCC.messageCellViewPrefab5) as CellViewMessage5;
            cellView.name = "[Message5]";
        }

        // Runs for every branch, so even a recycled view shows the current entry rather than one
        // it held before.
        cellView.SetData(_data[dataIndex]);

        return cellView;
    }

    private void CellButtonTextClicked(string value)
    {
        
    }

    private void CellButtonFixedIntegerClicked(int value)
    {
        // Running TiempoLegal as a coroutine lets its wait pass without holding up the click
        // handler.
        StartCoroutine(TiempoLegal(value));
    }

    /// <summary>
    /// Reads the static SelectOption and SelectOneOption flags once, before any wait, and only the
    /// first matching branch runs. For example, value 1 with SelectOption.but2 == 1 yields
    /// Tempo.M30 and then calls HC.EnviarSuaEscolha(Escolheu1, 1). If no branch matches, nothing is
    /// sent.
    /// </summary>
    IEnumerator TiempoLegal(int value)
    {
        if (SelectOption.but1 == 1 && value == 0)
        {
            Debug.Log("but 1" + value);
            yield return Tempo.M30;
            HC.EnviarSuaEscolha(Escolheu0, 0);
        }
        else if (SelectOption.but2 == 1 && value == 1)
        {
            Debug.Log("but 2" + value);
            yield return Tempo.M30;
            HC.EnviarSuaEscolha(Escolheu1, 1);
        }
        else if (SelectOneOption.but1 == 1 && value == 0)
        {
            // Reached only when SelectOption.but1 is not 1, so a single-option cell sends the same
            // choice as the first button of a two-option cell.
            Debug.Log("but 1" + value);
            yield return Tempo.M30;
            HC.EnviarSuaEscolha(Escolheu0, 0);
        }
    }
}
