/*
 * Base cell for the chat scroller: SetData does nothing here, and the two delegate fields let a
 * cell report a clicked text or number.
 */
using EnhancedUI.EnhancedScroller;

public delegate void CellButtonTextClickedDelegate(string value);
public delegate void CellButtonIntegerClickedDelegate(int value);

//Base de todas as células do chat
public class CellView : EnhancedScrollerCellView
{
    public CellButtonTextClickedDelegate cellButtonTextClicked;
    public CellButtonIntegerClickedDelegate cellButtonFixedIntegerClicked;

    public virtual void SetData(Data data)
    {
    }
}
