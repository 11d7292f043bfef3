/*
 * Wires the story pieces onto objects Core made: the internet icon gets a ClicaNet holding the
 * Messenger_Master, which receives the bad-connection prefab, the download window, the eye image
 * and the overlays transform. CutScenePart and TheEndScreens then hook the cut scene and end
 * screens to the back key, icons, settings row and reset row built earlier, so Build must run
 * Story after Core and Settings. It ends by adding the Police contact to the emergency window and
 * marking its name and a Firefighters text for translation.
 */
using UnityEngine;
using UnityEngine.UI;

// The phone's story part: the internet icon (ClicaNet), the bad-connection notice, the download window, the eye, the cut
// scene, the end screens and the emergency window with the Police chat.
public static partial class PhoneScene
{
    static void Story()
    {
        ClicaNet net = internet.gameObject.AddComponent<ClicaNet>();
        net.bc = Builder.Collider(internet.gameObject, false);
        net.MM = mm;
        mm.conexao = BadConnection();
        mm.avisos = overlays.transform;
        mm.download = DownloadWindow();
        // The eye starts inactive on the overlays canvas.
        mm.olho = Builder.Image("Eye", overlays, "the_eye", false).gameObject;
        CutScenePart();
        TheEndScreens();

        GameObject emergency = Builder.Obj("Emergency Buttons", emergencyWindow);
        Contact<Hystory_Controller_Police, Police_MultipleCellsController>("Police", Messenger_Master.Usuarios.Police, false, emergency);
        // The Police name text is read straight back from mm.contatos by its Usuarios value, so
        // the Contact call above must have filled that slot.
        Language(mm.contatos[(int)Messenger_Master.Usuarios.Police].nome, h => h.police = true);
        Language(Builder.Text("Firefighters", emergency, "Firefighters"), h => h.fireman = true);
    }

    // The prefab Messenger_Master.IntantBadConnection instantiates (inactive: it sets especial before OnEnable reads it).
    static GameObject BadConnection()
    {
        GameObject root = Builder.Obj("Bad Connection", null, false);
        Connection_Prefab prefab = root.AddComponent<Connection_Prefab>();
        prefab.back = Builder.Image("Bad Connection Back", root, "black");
        prefab.tela = Builder.Image("Bad Connection Window", root, "window");
        prefab.x = Builder.Image("Bad Connection X", root, "no_connection");
        prefab.text = Builder.Text("Bad Connection Text", root);
        Builder.Obj("Bad Connection Wall", root, true, "TRUMP");
        StandIn.Runtime.MakeAsset(root);
        return root;
    }

    // A click on the window downloads (0-100 %); the X closes it.
    static DownloadingFile DownloadWindow()
    {
        // Built inactive on the overlays canvas and handed to mm.download; the status image starts
        // with the download sprite, and baixar, baixando and baixado are kept for it.
        GameObject window = Builder.Obj("Download", overlays, false);
        window.AddComponent<Image>().sprite = Builder.Sprite("download_window");
        DownloadingFile download = window.AddComponent<DownloadingFile>();
        download.bc = Builder.Collider(window);
        download.status = Builder.Image("Download Status", window, "download");
        download.baixar = Builder.Sprite("download");
        download.baixando = Builder.Sprite("downloading");
        download.baixado = Builder.Sprite("downloaded");
        download.titulo = Builder.Text("Download Title", window);
        download.mensagem = Builder.Text("Download Message", window);
        download.porcentagem = Builder.Text("Download Percent", window);
        download.tempo = 0.02f;
        // The close object starts inactive and is stored as xes; its CloseMessage gets the window
        // and icones.
        CloseMessage close = Builder.Obj("Download Close", window, false).AddComponent<CloseMessage>();
        close.janela = window;
        close.icones = icones;
        Builder.Image("Download Close X", close.gameObject, "x");
        download.xes = close.gameObject;
        return download;
    }

    // Clarie's C63 enables it: back to the messenger list, whose names (and the menu's) turn into "Isaac" for a moment.
    static void CutScenePart()
    {
        GameObject cut = Builder.Obj("Cut Scene", overlays);
        cutScene = cut.AddComponent<CutScene>();
        cutScene.enabled = false;
        cutScene.backButton = back;
        cutScene.messenger = messengerIcon;
        cutScene.bug = glitch;
        cutScene.trump = Builder.Obj("Cut Scene Wall", cut, false);
        // Seven users, and each index pairs a contact name with the menu entry of the same index:
        // i = 2 puts Tall's name in coisasA[2] and menuTexts[2], the Files label, in coisasA[9].
        Messenger_Master.Usuarios[] names = { Messenger_Master.Usuarios.Clarie, Messenger_Master.Usuarios.Rory, Messenger_Master.Usuarios.Tall,
            Messenger_Master.Usuarios.Mad, Messenger_Master.Usuarios.Foster, Messenger_Master.Usuarios.Hot, Messenger_Master.Usuarios.Cat };
        cutScene.coisasA = new Text[14];
        // coisasB is only sized in this method; its 14 strings stay null here.
        cutScene.coisasB = new string[14];
        for (int i = 0; i < 7; i++)
        {
            cutScene.coisasA[i] = mm.contatos[(int)names[i]].nome;
            cutScene.coisasA[7 + i] = menuTexts[i];
        }
        clarie.CUT = cutScene;
    }

    // TheEnd (on "EventSystem"): the log-off screen with the final text; a click shows the window with credits,
    // continue and restart.
    static void TheEndScreens()
    {
        GameObject logOff = Builder.Obj("Log Off", overlays, false);
        // A click anywhere on the log-off screen calls MostrarJanela.
        Builder.Button(logOff, theEnd.MostrarJanela);
        theEnd.logOff = logOff;
        theEnd.final = Builder.Text("Final", logOff);
        Image black = Builder.Image("Black", logOff, "black");
        // Alpha 0, so the black cover starts fully transparent.
        black.color = new Color(0, 0, 0, 0);
        theEnd.blacku = black.gameObject;
        theEnd.janela = Builder.Obj("End Window", logOff, false);
        // Each end button calls one TheEnd method, and its label text is kept on theEnd.
        theEnd.creditos = Builder.Text("End Credits Label", Builder.Button("End Credits", theEnd.janela, null, theEnd.MostrarCreditos).gameObject);
        theEnd.continuar = Builder.Text("End Continue Label", Builder.Button("End Continue", theEnd.janela, null, theEnd.VoltarParaOJogo).gameObject);
        theEnd.restart = Builder.Text("End Restart Label", Builder.Button("End Restart", theEnd.janela, null, theEnd.Reiniciar).gameObject);
        // Found by the path Settings builds (page "Settings Page", row "Credits"), so Settings
        // must already have run.
        theEnd.credits = settingsWindow.transform.Find("Settings Page/Credits").gameObject;
        theEnd.reset = reset;
        theEnd.backB = back;
        theEnd.load_save = loadSave;
        theEnd.icones = icones;
        theEnd.xisinho = visualizerClose.gameObject;
    }
}
