using UnityEngine;
using UnityEngine.UI;

// The phone's story part: the internet icon (ClicaNet), the bad-connection notice, the download window, the eye, the cut
// scene, the end screens and the emergency window with the Police chat.
public static partial class PhoneScene
{
    static void Story()
    {
        ClicaNet net = internet.gameObject.AddComponent<ClicaNet>();
        net.bc = B.Collider(internet.gameObject, false);
        net.MM = mm;
        mm.conexao = BadConnection();
        mm.avisos = overlays.transform;
        mm.download = DownloadWindow();
        mm.olho = B.Image("Eye", overlays, "the_eye", false).gameObject;
        CutScenePart();
        TheEndScreens();

        GameObject emergency = B.Obj("Emergency Buttons", emergencyWindow);
        Contact<Hystory_Controller_Police, Police_MultipleCellsController>("Police", Messenger_Master.Usuarios.Police, false, emergency);
        Language(mm.contatos[(int)Messenger_Master.Usuarios.Police].nome, h => h.police = true);
        Language(B.Text("Firefighters", emergency, "Firefighters"), h => h.fireman = true);
    }

    // The prefab Messenger_Master.IntantBadConnection instantiates (inactive: it sets especial before OnEnable reads it).
    static GameObject BadConnection()
    {
        GameObject root = B.Obj("Bad Connection", null, false);
        Connection_Prefab prefab = root.AddComponent<Connection_Prefab>();
        prefab.back = B.Image("Bad Connection Back", root, "black");
        prefab.tela = B.Image("Bad Connection Window", root, "window");
        prefab.x = B.Image("Bad Connection X", root, "no_connection");
        prefab.text = B.Text("Bad Connection Text", root);
        B.Obj("Bad Connection Wall", root, true, "TRUMP");
        StandIn.Runtime.MakeAsset(root);
        return root;
    }

    // A click on the window downloads (0-100 %); the X closes it.
    static DownloadingFile DownloadWindow()
    {
        GameObject window = B.Obj("Download", overlays, false);
        window.AddComponent<Image>().sprite = B.Sprite("download_window");
        DownloadingFile download = window.AddComponent<DownloadingFile>();
        download.bc = B.Collider(window);
        download.status = B.Image("Download Status", window, "download");
        download.baixar = B.Sprite("download");
        download.baixando = B.Sprite("downloading");
        download.baixado = B.Sprite("downloaded");
        download.titulo = B.Text("Download Title", window);
        download.mensagem = B.Text("Download Message", window);
        download.porcentagem = B.Text("Download Percent", window);
        download.tempo = 0.02f;
        CloseMessage close = B.Obj("Download Close", window, false).AddComponent<CloseMessage>();
        close.janela = window;
        close.icones = icones;
        B.Image("Download Close X", close.gameObject, "x");
        download.xes = close.gameObject;
        return download;
    }

    // Clarie's C63 enables it: back to the messenger list, whose names (and the menu's) turn into "Isaac" for a moment.
    static void CutScenePart()
    {
        GameObject cut = B.Obj("Cut Scene", overlays);
        cutScene = cut.AddComponent<CutScene>();
        cutScene.enabled = false;
        cutScene.backButton = back;
        cutScene.messenger = messengerIcon;
        cutScene.bug = glitch;
        cutScene.trump = B.Obj("Cut Scene Wall", cut, false);
        Messenger_Master.Usuarios[] names = { Messenger_Master.Usuarios.Clarie, Messenger_Master.Usuarios.Rory, Messenger_Master.Usuarios.Tall,
            Messenger_Master.Usuarios.Mad, Messenger_Master.Usuarios.Foster, Messenger_Master.Usuarios.Hot, Messenger_Master.Usuarios.Cat };
        cutScene.coisasA = new Text[14];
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
        GameObject logOff = B.Obj("Log Off", overlays, false);
        B.Button(logOff, theEnd.MostrarJanela);
        theEnd.logOff = logOff;
        theEnd.final = B.Text("Final", logOff);
        Image black = B.Image("Black", logOff, "black");
        black.color = new Color(0, 0, 0, 0);
        theEnd.blacku = black.gameObject;
        theEnd.janela = B.Obj("End Window", logOff, false);
        theEnd.creditos = B.Text("End Credits Label", B.Button("End Credits", theEnd.janela, null, theEnd.MostrarCreditos).gameObject);
        theEnd.continuar = B.Text("End Continue Label", B.Button("End Continue", theEnd.janela, null, theEnd.VoltarParaOJogo).gameObject);
        theEnd.restart = B.Text("End Restart Label", B.Button("End Restart", theEnd.janela, null, theEnd.Reiniciar).gameObject);
        theEnd.credits = settingsWindow.transform.Find("Settings Page/Credits").gameObject;
        theEnd.reset = reset;
        theEnd.backB = back;
        theEnd.load_save = loadSave;
        theEnd.icones = icones;
        theEnd.xisinho = visualizerClose.gameObject;
    }
}
