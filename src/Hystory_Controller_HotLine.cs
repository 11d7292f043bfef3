/*
 * Binds the shared history controller to the HotLine chat: its key prefix and user, plus the data
 * list and scroller of its Hot_MultipleCellsController, where the two option arrays are stored.
 */
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

//A história de HotLine
public class Hystory_Controller_HotLine : Hystory_Controller
{
    public Hot_MultipleCellsController MCC;

    protected override string prefixo { get { return "Hot_"; } }
    protected override Messenger_Master.Usuarios eu { get { return Messenger_Master.Usuarios.Hot; } }
    protected override SmallList<Data> dados { get { return MCC._data; } }
    protected override EnhancedScroller scroller { get { return MCC.scroller; } }

    protected override void Opcoes(string[] escolheu0, string[] escolheu1)
    {
        MCC.Escolheu0 = escolheu0;
        MCC.Escolheu1 = escolheu1;
    }
}
