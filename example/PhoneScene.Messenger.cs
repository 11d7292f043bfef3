using System;
using System.Reflection;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

// The phone's messenger part: the chat list in the Messenger window, the chats (each under the "Chats" root, always
// running; what is seen of a chat (title, typing dots, the scroller with its cells) is active only while it is open),
// the cell prefabs every chat shares, the new-message notice and the add-user button.
public static partial class PhoneScene
{
    static MultipleCellsController cells;
    static GameObject chats, chatList;
    static ChatClose chatClose;
    static Hystory_Controller_Clarie clarie;
    static Hystory_Controller_TallStranger tall;
    static Fade notice;

    static void Messenger()
    {
        // This must run first: Cells<T> copies the shared cells holder into every contact's
        // controller.
        cells = CellPrefabs();
        // The chats stay at z 100: DesativarHotline turns a chat off below z 40.
        chats = Builder.Obj("Chats");
        chats.transform.position = new Vector3(0, 0, 100);
        // The back arrow must exist before any Entry, which stores it, and before the notice.
        chatClose = Builder.Obj("Chat Back", chats, false).AddComponent<ChatClose>();
        chatClose.messengerMaster = mm;
        Builder.Image("Chat Back Arrow", chatClose.gameObject, "arrow_back");
        back.chatClose = chatClose;
        chatList = Builder.Obj("Chat List", messengerWindow);
        mm.relogio = PassTimeClock();

        GameObject prisma, measure, scroller;
        // Names passed to ChatRoot must match those given to Entry, which finds "<name> View".
        GameObject chat = ChatRoot("Clarie", out prisma, out measure, out scroller);
        clarie = chat.AddComponent<Hystory_Controller_Clarie>();
        clarie.MCC = Cells<Cla_MultipleCellsController>(scroller, "Clarie", clarie);
        StoryFields(clarie, prisma, measure, scroller);
        clarie.LC = lc;
        clarie.Scan = scanLine;
        clarie.BOA = boa;
        clarie.certeza = certeza;
        clarie.mp2 = mp2;
        clarie.internet = internet;
        clarie.conectado = Builder.Sprite("internet_connected");
        clarie.desconectado = Builder.Sprite("internet_disconnected");
        clarie.xdesconectado = Builder.Sprite("internet_x");
        // Found when the chat is first opened: the open chat's cells container.
        chat.transform.Find("Clarie View").gameObject.AddComponent<ZCorrector>().lugarDasCells = new Vector3(0, 0, 120);
        mm.clarie = clarie;
        // mm.contatos must already have a slot for every Usuarios value.
        Entry("Clarie", Messenger_Master.Usuarios.Clarie, chat, true);

        chat = ChatRoot("Tall Stranger", out prisma, out measure, out scroller);
        tall = chat.AddComponent<Hystory_Controller_TallStranger>();
        tall.MCC = Cells<Tall_MultipleCellsController>(scroller, "Tall Stranger", tall);
        StoryFields(tall, prisma, measure, scroller);
        tall.LC = lc;
        tall.Scan = scanLine;
        tall.BOA = boa;
        GameObject gif = Builder.Obj("Tall Stranger Gif", chat.transform.Find("Tall Stranger View").gameObject);
        EscrevendoGIF escrevendo = gif.AddComponent<EscrevendoGIF>();
        escrevendo.holder = (RectTransform)gif.transform;
        // The Tall Stranger's typing animation uses four eye dots under its view.
        escrevendo.C = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            escrevendo.C[i] = Builder.Image("Gif " + (i + 1), gif, "eye_dot").gameObject;
        }
        Entry("Tall Stranger", Messenger_Master.Usuarios.Tall, chat, true);

        // Only Rory among these contacts starts shown; the others stay inactive until added.
        Contact<Hystory_Controller_Rory, Rory_MultipleCellsController>("Rory", Messenger_Master.Usuarios.Rory, true);
        Contact<Hystory_Controller_Maddison, Mad_MultipleCellsController>("Maddison", Messenger_Master.Usuarios.Mad, false);
        Contact<Hystory_Controller_Foster, Fos_MultipleCellsController>("Foster", Messenger_Master.Usuarios.Foster, false);
        GameObject hot = Contact<Hystory_Controller_HotLine, Hot_MultipleCellsController>("HotLine", Messenger_Master.Usuarios.Hot, false).gameObject;
        // DesativarHotline sits on the HotLine chat root and is given that same object.
        hot.AddComponent<DesativarHotline>().a = hot;
        Contact<Hystory_Controller_CatWhisper, Cat_MultipleCellsController>("Cat Whisper", Messenger_Master.Usuarios.Cat, false);

        // The notice reads all seven entries from mm.contatos, so it must come after every Entry.
        notice = NewMessageNotice();
        mm.aviso = notice;
        AddUserButton();
    }

    // One of the six other contacts: its chat with the shared story controller and its own cells controller.
    static THistory Contact<THistory, TCells>(string name, Messenger_Master.Usuarios quem, bool active, GameObject list = null)
        where THistory : Hystory_Controller where TCells : MonoBehaviour
    {
        GameObject prisma, measure, scroller;
        GameObject chat = ChatRoot(name, out prisma, out measure, out scroller);
        THistory history = chat.AddComponent<THistory>();
        // Reflection is used because THistory is a type parameter; every controller type must have
        // a public field named MCC.
        Builder.Field(history, "MCC", Cells<TCells>(scroller, name, history));
        StoryFields(history, prisma, measure, scroller);
        Entry(name, quem, chat, active, list);
        return history;
    }

    // A contact's chat root (inactive until the build ends or the contact is added): the text the controller measures
    // lines with, and what is seen of the chat (hidden until its list entry opens it): title, typing dots and the
    // scroller, whose container and padders the scroller keeps (the controllers read them even while it is hidden).
    static GameObject ChatRoot(string name, out GameObject prisma, out GameObject measure, out GameObject scroller)
    {
        // The root starts inactive; Entry sets its final state.
        GameObject root = Builder.Obj(name + " Chat", chats, false);
        measure = Builder.Text(name + " Measure", root, "", false).gameObject;
        GameObject view = Builder.Obj(name + " View", root, false);
        Builder.Text(name + " Chat Title", view, name);
        prisma = Builder.Obj(name + " Typing", view);
        // StoryFields takes children 0 to 2 of the typing object as the dots, so these three must
        // stay its first children.
        for (int i = 1; i <= 3; i++)
        {
            Builder.Image("Dot " + i, prisma, "typing_dot", false);
        }
        // Cells<T> climbs scroller → view → root, so the cells controller lands on the
        // always-running chat root, not on the hidden view.
        scroller = Builder.Obj(name + " Scroller", view);
        scroller.AddComponent<EnhancedScroller>();
        GameObject container = Builder.Obj("Container", scroller);
        Builder.Obj("First Padder", container);
        Builder.Obj("Last Padder", container);
        return root;
    }

    // The fields every story controller (Clarie, Tall Stranger, the shared Hystory_Controller) has under one name or another.
    static void StoryFields(MonoBehaviour controller, GameObject prisma, GameObject measure, GameObject scroller)
    {
        GameObject[] dots = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            dots[i] = prisma.transform.GetChild(i).gameObject;
        }
        Builder.Field(controller, "prisma", dots);
        Builder.Field(controller, "text", measure.GetComponent<Text>());
        Builder.Field(controller, "messengerMaster", mm);
        // The field has one of two spellings depending on the controller; if it has neither,
        // SetValue throws on null.
        FieldInfo parent = controller.GetType().GetField("padrasto") ?? controller.GetType().GetField("padastro");
        parent.SetValue(controller, scroller);
        // A controller with timeSkip must also have a public backButton field, or the second call
        // throws.
        if (controller.GetType().GetField("timeSkip") != null)
        {
            Builder.Field(controller, "timeSkip", timeSkip);
            Builder.Field(controller, "backButton", back);
        }
    }

    // The contact's cells controller (on the chat root, which always runs): cell prefabs from the shared MultipleCellsController, its own typing cells.
    static T Cells<T>(GameObject scroller, string name, MonoBehaviour controller) where T : MonoBehaviour
    {
        T mcc = scroller.transform.parent.parent.gameObject.AddComponent<T>();
        Builder.Field(mcc, "scroller", scroller.GetComponent<EnhancedScroller>());
        Builder.Field(mcc, "MCCC", cells);
        Builder.Field(mcc, "HC", controller);
        // Each contact's typing cells carry its name in nameo; the shared holder's PT cell gets an
        // empty name.
        Builder.Field(mcc, "PTescrevendoCellViewPrefab", TypingCell(typeof(CellViewEscrevendoPT), name));
        Builder.Field(mcc, "ENescrevendoCellViewPrefab", TypingCell(typeof(CellViewEscrevendoEN), name));
        return mcc;
    }

    // The contact's entry in the chat list: name, online dot; a click opens the chat.
    static MessengerButton Entry(string name, Messenger_Master.Usuarios quem, GameObject chat, bool active, GameObject list = null)
    {
        // An entry placed in a given list is always active, even for a contact whose chat starts
        // hidden.
        GameObject go = Builder.Obj(name, list ?? chatList, active || list != null);
        Builder.Collider(go);
        MessengerButton button = go.AddComponent<MessengerButton>();
        button.quem = quem;
        button.messengerMaster = mm;
        button.chat = chat;
        button.tela = chat.transform.Find(name + " View").gameObject;
        button.lista = list ?? chatList;
        button.voltar = chatClose.gameObject;
        button.nome = Builder.Text(name + " Name", go, name);
        button.on = Builder.Sprite("online");
        button.off = Builder.Sprite("offline");
        button.online = Builder.Image(name + " Online", go, "online");
        // Entries are indexed by Usuarios, so two contacts with the same value would overwrite
        // each other.
        mm.contatos[(int)quem] = button;
        chat.SetActive(active);
        return button;
    }

    // Every cell prefab the chats use, held by one MultipleCellsController (never started: it has no scroller).
    static MultipleCellsController CellPrefabs()
    {
        MultipleCellsController c = Builder.Obj("Cell Prefabs", null, false).AddComponent<MultipleCellsController>();
        c.messageCellViewPrefab = TextCell(typeof(CellViewMessage), "Message");
        for (int n = 1; n <= 10; n++)
        {
            // This looks up CellViewMessage1 to 10 and CellViewFadeMessage1 to 10 in CellView's
            // assembly. A missing type is null, and TextCell throws on it.
            Builder.Field(c, "messageCellViewPrefab" + n, TextCell(typeof(CellView).Assembly.GetType("CellViewMessage" + n), "Message"));
            Builder.Field(c, "fadeMessageCellViewPrefab" + n, TextCell(typeof(CellView).Assembly.GetType("CellViewFadeMessage" + n), "Message"));
        }
        c.NewMessageCellViewPrefab = TextCell(typeof(CellViewNewMessage), "New Chat");
        c.finalOptionCellViewPrefab = TextCell(typeof(CellViewFinalOption), "Answer");
        c.timeCellViewPrefab = TextCell(typeof(CellViewTime), "Time");
        c.choiceCellViewPrefab = TextCell(typeof(CellViewChoice), "Choice");
        c.escrevendoCellViewPrefab = TypingCell(typeof(CellViewEscrevendoPT), "");
        c.optionCellViewPrefab = OptionCell();
        c.oneOptionCellViewPrefab = OneOptionCell();
        return c;
    }

    static EnhancedScrollerCellView NewCell(Type type, string name)
    {
        GameObject root = Builder.Obj("[" + name + "]");
        // AddComponent<T> is reached through reflection because the component type is only known
        // at run time; it must derive from EnhancedScrollerCellView for the cast.
        return (EnhancedScrollerCellView)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(root, null);
    }

    // A cell with one text: every Text field of the view points at it (categoryText, falar's categorysText, ...).
    static EnhancedScrollerCellView TextCell(Type type, string textName)
    {
        EnhancedScrollerCellView view = NewCell(type, type.Name);
        Text text = Builder.Text(textName, view.gameObject);
        // Only public instance fields are filled. All Text fields share one Text, RectTransform
        // fields get its transform, and each RectOffset field gets a new empty one.
        foreach (FieldInfo f in type.GetFields())
        {
            if (f.FieldType == typeof(Text))
            {
                f.SetValue(view, text);
            }
            else if (f.FieldType == typeof(RectTransform))
            {
                f.SetValue(view, text.transform);
            }
            else if (f.FieldType == typeof(RectOffset))
            {
                f.SetValue(view, new RectOffset());
            }
        }
        StandIn.Runtime.MakeAsset(view.gameObject);
        return view;
    }

    static EnhancedScrollerCellView TypingCell(Type type, string name)
    {
        EnhancedScrollerCellView view = TextCell(type, "Typing");
        // nameo is set after TextCell, on the object that TextCell already marked as an asset.
        Builder.Field(view, "nameo", name);
        return view;
    }

    // Two options: a click on an option's text selects it (SelectOption), a click on its send icon sends it.
    static EnhancedScrollerCellView OptionCell()
    {
        CellViewOptions view = (CellViewOptions)NewCell(typeof(CellViewOptions), "Option");
        SelectOption so = view.gameObject.AddComponent<SelectOption>();
        view.SO = so;
        // The selector and the cell view hold the same Image and Text objects.
        so.bloc1 = view.bloc1 = Builder.Image("Option Block 1", view.gameObject, "bubble");
        so.tBut1 = view.opcao1 = Builder.Text("Option 1", so.bloc1.gameObject);
        Builder.Button(view.opcao1.gameObject, so.Botao1);
        so.iBut1 = Builder.Image("Selected 1", view.gameObject, "selected", false);
        // The send icons start hidden; values 0 and 1 tell the cell which option was sent.
        so.iSend1 = SendIcon("Send 1", view, 0);
        so.bloc2 = view.bloc2 = Builder.Image("Option Block 2", view.gameObject, "bubble");
        so.tBut2 = view.opcao2 = Builder.Text("Option 2", so.bloc2.gameObject);
        Builder.Button(view.opcao2.gameObject, so.Botao2);
        so.iBut2 = Builder.Image("Selected 2", view.gameObject, "selected", false);
        so.iSend2 = SendIcon("Send 2", view, 1);
        StandIn.Runtime.MakeAsset(view.gameObject);
        return view;
    }

    static EnhancedScrollerCellView OneOptionCell()
    {
        CellViewOneOption view = (CellViewOneOption)NewCell(typeof(CellViewOneOption), "OneOption");
        SelectOneOption so = view.gameObject.AddComponent<SelectOneOption>();
        view.SO = so;
        so.bloc1 = view.bloc1 = Builder.Image("Option Block", view.gameObject, "bubble");
        so.tBut1 = view.opcao1 = Builder.Text("Option", so.bloc1.gameObject);
        Builder.Button(view.opcao1.gameObject, so.Botao1);
        so.iBut1 = Builder.Image("Selected", view.gameObject, "selected", false);
        so.iSend1 = SendIcon("Send", view, 0);
        StandIn.Runtime.MakeAsset(view.gameObject);
        return view;
    }

    static Image SendIcon(string name, CellView view, int value)
    {
        Image icon = Builder.Image(name, view.gameObject, "send", false);
        SendOption send = icon.gameObject.AddComponent<SendOption>();
        send.cell = view;
        send.value = value;
        Builder.Button(icon.gameObject, send.Click);
        return icon;
    }

    // "Algum tempo depois...": the clock the skipped waits show.
    static PassTime PassTimeClock()
    {
        GameObject go = Builder.Obj("Pass Time", overlays, false);
        PassTime passTime = go.AddComponent<PassTime>();
        passTime.back = Builder.Image("Pass Time Back", go, "black").gameObject;
        passTime.clock = Builder.Image("Pass Time Clock", go, "clock").gameObject;
        passTime.ponteiro = Builder.Image("Pass Time Hand", passTime.clock, "clock_hand").transform;
        passTime.text = Builder.Text("Pass Time Text", go);
        return passTime;
    }

    // The new-message notice: "New message / from <contact>"; a click opens that contact's chat.
    static Fade NewMessageNotice()
    {
        GameObject go = Builder.Obj("New Message", overlays, false);
        go.AddComponent<Image>().sprite = Builder.Sprite("notice");
        Builder.Collider(go);
        Fade fade = go.AddComponent<Fade>();
        fade.Iimage = Builder.Image("New Message Icon", go, "messenger_icon");
        fade.image = (RectTransform)fade.Iimage.transform;
        fade.Ttext = Builder.Text("New Message Title", go);
        fade.text = (RectTransform)fade.Ttext.transform;
        fade.Ttext2 = Builder.Text("New Message From", go);
        fade.text2 = (RectTransform)fade.Ttext2.transform;
        // White at alpha 0 is fully transparent.
        fade.fulltext = new Color(1, 1, 1, 0);
        fade.messenger_master = mm;
        fade.back = back;
        fade.voltar = chatClose;
        fade.chatList = chatList;
        fade.sqa = messengerIcon;
        // Fade.messengerBut order: Cat, Rory, Clarie, Tall, Mad, Foster, Hot.
        Messenger_Master.Usuarios[] order = { Messenger_Master.Usuarios.Cat, Messenger_Master.Usuarios.Rory, Messenger_Master.Usuarios.Clarie,
            Messenger_Master.Usuarios.Tall, Messenger_Master.Usuarios.Mad, Messenger_Master.Usuarios.Foster, Messenger_Master.Usuarios.Hot };
        fade.messengerBut = new MessengerButton[order.Length];
        for (int i = 0; i < order.Length; i++)
        {
            // These entries must already be in mm.contatos, or the slot stays null.
            fade.messengerBut[i] = mm.contatos[(int)order[i]];
        }
        return fade;
    }

    // The list's "Add user" button: Messenger_Master.AdicionarUsuario has the Certeza dialog ask a user name.
    static void AddUserButton()
    {
        GameObject add = Builder.Obj("Add User", chatList);
        Language(Builder.Text("Add User Label", add, "Add user"), h => h.adicionarTitulo = true);
        mm.certeza = certeza;
        Builder.Button(add, mm.AdicionarUsuario);
    }
}

// The send icon's OnClick with its int argument (0: first option, 1: second), as the option cell prefab sets it.
public class SendOption : MonoBehaviour
{
    public CellView cell;
    public int value;

    public void Click()
    {
        // The cell must have a public instance method with this name taking one int. If it does
        // not, GetMethod returns null and Invoke throws.
        cell.GetType().GetMethod("CellButtonFixedInteger_OnClick").Invoke(cell, new object[] { value });
    }
}
