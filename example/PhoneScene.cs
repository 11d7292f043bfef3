/*
 * Builds the phone scene in a fixed order: Core creates the camera effects, the "EventSystem" and
 * "LC" hubs, the file, mini player and messenger masters, the status bar, the desktop icons and
 * their windows, the back key, the exit question and the overlays canvas, keeping each in a static
 * field. The part builders then read those fields, so Core runs first, Settings before Music and
 * Story, and Story last. Window and Icon record each window's title and each icon's label and
 * object in shared arrays that LC receives. Language attaches a Language_Helper and lets the
 * caller set the flag that marks its text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

// Scene 2: the phone. Core() builds the desktop, its icons, the windows and the objects every part refers to;
// each part of the phone (messenger, files, music, settings, story) fills its own window in its own file.
public static partial class PhoneScene
{
    // Objects the scripts look up by name or tag, and the hubs the parts refer to.
    static GameObject camera, eventSystem, canvas, icones, overlays;
    static GlitchEffect glitch;
    static Fisheye fisheye;
    static Grayscale grayscale;
    static LC lc;
    static Load_Save loadSave;
    static Set_Log setLog;
    static OpenMessenger op;
    static BarraOpenAll boa;
    static BarraOpenFiles boFiles;
    static BarraOpenLoopanic boLoopanic;
    static BarraOpenSettings boSettings;
    static BackButton back;
    static BugDeSumirTudo guard;
    static MusicPlayer2 mp2;
    static Effects effects;
    static TheEnd theEnd;
    static Messenger_Master mm;
    static File_Master fm;
    static File_Images fi;
    static File_Path fp;
    static MPlayer_Master mpm;
    static Certeza certeza;
    static Visualizador visualizador;
    static CloseMessage visualizerClose;
    static Image internet;
    static Clock clock;
    static ScanLine scanLine;
    static Set_TimeSkip timeSkip;
    static Set_reset reset;
    static Set_Spooky spooky;
    static CutScene cutScene;

    // The windows the desktop icons open, by SelectSquareAll.Tipo.
    static GameObject messengerWindow, musicWindow, filesWindow, settingsWindow, trashWindow, loopanicWindow,
        emergencyWindow, exitWindow;
    static SelectSquareAll messengerIcon;
    /// <summary>
    /// Menu slots 0 to 6 are filled by Icon from its menu argument; Loopanic passes -1 and stays
    /// out.
    /// </summary>
    static Text[] menuTexts = new Text[7];
    static GameObject[] menuIcons = new GameObject[7];
    /// <summary>
    /// Title slots 0 to 5 come from Window's title argument; Exit and Loopanic pass -1, and the six
    /// other windows fill all six slots.
    /// </summary>
    static Text[] titles = new Text[6];

    public static void Build()
    {
        // Core fills the shared fields every later call reads; Settings must precede Music
        // (effects.spooky) and Story (reset and the Credits row path).
        Core();
        Settings();
        Messenger();
        Files();
        Music();
        Story();
    }

    static void Core()
    {
        camera = Builder.Obj("Main Camera", null, true, "MainCamera");
        glitch = camera.AddComponent<GlitchEffect>();
        glitch.enabled = false;
        // on at its rest strength: Clarie's glitches (FishEyeBug) bend it and never switch it on themselves
        fisheye = camera.AddComponent<Fisheye>();
        grayscale = camera.AddComponent<Grayscale>();
        // Grayscale starts off; the Grayscale and Spooky setting rows both hold it.
        grayscale.enabled = false;

        // "EventSystem" (found by name) is also the object tagged "EventS": the music source the glitches distort.
        eventSystem = Builder.Obj("EventSystem", null, true, "EventS");
        AudioSource musicSource = eventSystem.AddComponent<AudioSource>();
        AudioDistortionFilter distortion = eventSystem.AddComponent<AudioDistortionFilter>();
        // The distortion filter sits on the same object as the music source and starts off.
        distortion.enabled = false;
        op = eventSystem.AddComponent<OpenMessenger>();
        eventSystem.AddComponent<BarraOpen>();
        boa = eventSystem.AddComponent<BarraOpenAll>();
        boFiles = eventSystem.AddComponent<BarraOpenFiles>();
        boLoopanic = eventSystem.AddComponent<BarraOpenLoopanic>();
        boSettings = eventSystem.AddComponent<BarraOpenSettings>();
        mp2 = eventSystem.AddComponent<MusicPlayer2>();
        // The music player uses this object's AudioSource, while the click effects get their own
        // source on a child, so both can play at once.
        mp2.source = musicSource;
        theEnd = eventSystem.AddComponent<TheEnd>();
        // TheEnd starts disabled; TheEndScreens in Story fills its fields.
        theEnd.enabled = false;
        GameObject effectsObject = Builder.Obj("Effects", eventSystem);
        effects = effectsObject.AddComponent<Effects>();
        effects.source = effectsObject.AddComponent<AudioSource>();

        GameObject lcObject = Builder.Obj("LC", null, true, "LC");
        lc = lcObject.AddComponent<LC>();
        loadSave = lcObject.AddComponent<Load_Save>();
        setLog = lcObject.AddComponent<Set_Log>();
        lc.load_save = loadSave;
        lc.Fonte = new Font("Underline");

        GameObject filesMaster = Builder.Obj("Files Master", null, true, "File_image");
        fi = filesMaster.AddComponent<File_Images>();
        fm = filesMaster.AddComponent<File_Master>();
        // File_Images and File_Master share one object and hold each other.
        fi.File_Master = fm;
        fm.FI = fi;
        GameObject miniPlayerMaster = Builder.Obj("Mini Player Master", null, true, "MPlayerMaster");
        mpm = miniPlayerMaster.AddComponent<MPlayer_Master>();
        mm = Builder.Obj("Messenger Master").AddComponent<Messenger_Master>();

        canvas = Builder.Obj("Phone");
        canvas.AddComponent<Canvas>();
        lc.canvas = canvas.transform;

        GameObject statusBar = Builder.Obj("Status Bar", canvas);
        internet = Builder.Image("Internet", statusBar, "internet_connected");
        GameObject clockObject = Builder.Obj("Clock", statusBar, true, "Clock");
        clock = clockObject.AddComponent<Clock>();
        clock.relogio = Builder.Text("Clock Time", clockObject, " 00:00");
        clock.collideru = Builder.Collider(clockObject, false);
        clock.file_image = fi;
        clock.tempototal = 10;
        clock.tempociclo = 1;
        // The loading bar starts inactive, and BarraOpenAll keeps its RectTransform as barra.
        boa.barra = (RectTransform)Builder.Image("Loading Bar", statusBar, "loading_bar", false).transform;

        // The desktop: the icons are hidden until the welcome goes away (ChatDesaparecer).
        icones = Builder.Obj("Icones", canvas, false);
        lc.SoOrganizando = icones;
        GameObject welcome = Builder.Obj("Welcome", canvas);
        Builder.Text("Welcome Text", welcome, "Isaac Morton");
        welcome.AddComponent<ChatDesaparecer>().Icones = icones;

        // If the icons ever stay hidden with no window open, this brings them back (BugDeSumirTudo, started by each window).
        guard = canvas.AddComponent<BugDeSumirTudo>();
        guard.icones = icones;
        GameObject windows = Builder.Obj("Windows", canvas);
        // Window needs icones and guard, so both are created above; boa likewise exists before
        // Icon below, since each icon receives it as BOA.
        messengerWindow = Window("Messenger", windows, 0);
        musicWindow = Window("Music", windows, 1);
        filesWindow = Window("Files", windows, 2);
        settingsWindow = Window("Settings", windows, 3);
        trashWindow = Window("Trash", windows, 4);
        emergencyWindow = Window("Emergency", windows, 5);
        exitWindow = Window("Exit", windows, -1);
        loopanicWindow = Window("Loopanic", windows, -1);
        // All eight windows are listed for the guard, the two untitled ones included.
        guard.possivelJanela = new[] { messengerWindow, musicWindow, filesWindow, settingsWindow, trashWindow,
            emergencyWindow, exitWindow, loopanicWindow };
        op.Messenger = messengerWindow;
        op.Song = musicWindow;
        op.Files = filesWindow;
        op.Settings = settingsWindow;
        op.Trash = trashWindow;
        op.emergency = emergencyWindow;
        op.shutDown = exitWindow;

        // Each Icon call writes its picture straight into the matching OpenMessenger field through
        // out, here op.iMessanger.
        messengerIcon = Icon("Messenger", 0, SelectSquareAll.Tipo.Messenger, messengerWindow, out op.iMessanger);
        // The Messenger icon also gets a SelectSquareMessenger sharing its square and picture.
        SelectSquareMessenger ssm = messengerIcon.gameObject.AddComponent<SelectSquareMessenger>();
        ssm.BOA = boa;
        ssm.Square = messengerIcon.Square;
        ssm.icone = messengerIcon.icone;
        Icon("Music", 1, SelectSquareAll.Tipo.Music, musicWindow, out op.iSongs);
        SelectSquareAll files = Icon("Files", 2, SelectSquareAll.Tipo.Files, filesWindow, out op.iFiles);
        SelectSquareFiles ssf = files.gameObject.AddComponent<SelectSquareFiles>();
        ssf.Icones = icones;
        ssf.OP = op;
        ssf.BO = boFiles;
        SelectSquareAll settings = Icon("Settings", 3, SelectSquareAll.Tipo.Settings, settingsWindow, out op.iSettings);
        SelectSquareSettings sss = settings.gameObject.AddComponent<SelectSquareSettings>();
        sss.Icones = icones;
        sss.OP = op;
        sss.BO = boSettings;
        SelectSquareAll trash = Icon("Trash", 4, SelectSquareAll.Tipo.Trash, trashWindow, out op.iTrash);
        SelectSquare ss = trash.gameObject.AddComponent<SelectSquare>();
        ss.Icones = icones;
        // Only the trash icon gets a plain SelectSquare, with testarLixo set.
        ss.testarLixo = true;
        Icon("Emergency", 5, SelectSquareAll.Tipo.Emergency, emergencyWindow, out op.iEmergency);
        Icon("Exit", 6, SelectSquareAll.Tipo.Exit, exitWindow, out op.iShutDown);
        Image loopanicImage;
        // Loopanic has no menu slot (-1) and its picture goes to a local; its label is then
        // replaced with "Loopanic.exe".
        SelectSquareAll loopanic = Icon("Loopanic", -1, SelectSquareAll.Tipo.Loopanic, loopanicWindow, out loopanicImage);
        loopanic.text.text = "Loopanic.exe";
        SelectSquareLoopanic ssl = loopanic.gameObject.AddComponent<SelectSquareLoopanic>();
        ssl.Icones = icones;
        ssl.OP = op;
        ssl.BO = boLoopanic;
        // LC receives the arrays themselves, so it sees the entries Icon and Window filled above.
        lc.UiMenu = menuTexts;
        lc.MenuDaVergonha = menuIcons;
        lc.UiTitulos = titles;

        boa.OP = op;

        // Back (the phone's back key) and the shutdown question.
        back = Builder.Obj("Back", canvas).AddComponent<BackButton>();
        back.OP = op;
        back.loopanic = loopanicWindow;
        back.icones = icones;
        back.messengerMaster = mm;
        // Clicking the back object calls back.Voltar.
        Builder.Button(back.gameObject, back.Voltar);
        Language(Builder.Text("Exit Title", exitWindow), h => h.tituloAvisoShutDown = true);
        Language(Builder.Text("Exit Question", exitWindow), h => h.perguntaAvisoShutDown = true);
        // No closes the exit window through Desativar and then shows the icons again; Yes quits
        // the application.
        Desativar no = Builder.Obj("Exit No", exitWindow).AddComponent<Desativar>();
        no.quemDesativar = new[] { exitWindow };
        no.BOA = boa;
        Language(Builder.Text("Exit No Label", no.gameObject), h => h.avisoPart2 = true);
        Builder.Button(no.gameObject, () => { no.Desativarr(); icones.SetActive(true); });
        Language(Builder.Text("Exit Yes Label", Builder.Button("Exit Yes", exitWindow, null, StandIn.Runtime.Quit).gameObject), h => h.avisoPart1 = true);

        // A second canvas, built after the phone canvas; the visualizer and dialog here, and later
        // the Settings and Story overlays, go on it.
        overlays = Builder.Obj("Overlays");
        overlays.AddComponent<Canvas>();
        GameObject visualizer = Builder.Obj("Visualizer", overlays, false);
        visualizador = visualizer.AddComponent<Visualizador>();
        fi.visualizer = visualizer;
        fi.visualizerTitle = Builder.Text("Visualizer Title", visualizer);
        fi.Visualizador = visualizador;
        fi.Barraopen = boa;
        fi.MP = mp2;
        fi.MPP = mpm;
        fi.Files = filesWindow;
        fi.icones = icones;
        fi.JanelaLoopanic = loopanicWindow;
        visualizerClose = Builder.Obj("Visualizer Close", visualizer).AddComponent<CloseMessage>();
        visualizerClose.janela = visualizer;
        visualizerClose.icones = icones;
        Builder.Collider(visualizerClose.gameObject);
        // File_Images keeps both the Certeza component and its object.
        certeza = Dialog();
        fi.Certeza = certeza;
        fi.certeza = certeza.gameObject;
    }

    // A window of the desktop, with its title (LC.UiTitulos) when it has one.
    static GameObject Window(string name, GameObject parent, int title)
    {
        // Every window starts inactive with the window sprite, and its CagarNoPau gets the icons.
        GameObject window = Builder.Obj(name + " Window", parent, false);
        window.AddComponent<Image>().sprite = Builder.Sprite("window");
        window.AddComponent<CagarNoPau>().Icones = icones;
        BugDeSumirTudo check = window.AddComponent<BugDeSumirTudo>();
        // Each window's own BugDeSumirTudo has chamar set and points at the canvas guard through
        // bugao.
        check.chamar = true;
        check.bugao = guard;
        // title doubles as the slot in titles; a negative value, as for Exit and Loopanic, gives
        // no title text.
        if (title >= 0)
        {
            titles[title] = Builder.Text(name + " Title", window, name);
        }
        return window;
    }

    // A desktop icon: its picture, the pressed square and the label "Text" (the menu entries LC translates, underlined).
    static SelectSquareAll Icon(string name, int menu, SelectSquareAll.Tipo tipo, GameObject window, out Image picture)
    {
        // The icon object takes the given name under icones, which is how Settings finds
        // "Loopanic".
        GameObject icon = Builder.Obj(name, icones);
        Builder.Collider(icon);
        SelectSquareAll select = icon.AddComponent<SelectSquareAll>();
        select.qualJanela = tipo;
        select.janela = window;
        select.BOA = boa;
        // The pressed square starts inactive.
        select.Square = Builder.Image(name + " Square", icon, "square", false).gameObject;
        // The sprite name comes from the icon name: "Emergency" gives "icon_emergency".
        picture = Builder.Image(name + " Icon", icon, "icon_" + name.ToLower());
        select.icone = picture;
        select.text = Builder.Text("Text", icon, name);
        // A negative menu keeps the icon out of menuTexts and menuIcons and leaves its label
        // without an Underline.
        if (menu >= 0)
        {
            menuTexts[menu] = select.text;
            menuIcons[menu] = icon;
            // Underlined in the scene as LC.Underline underlines it again on each change of language.
            Underline underline = select.text.gameObject.AddComponent<Underline>();
            underline.casoEspecial = true;
            underline.alturaEspecial = -0.5f;
        }
        return select;
    }

    /// <summary>
    /// where receives the new helper so the caller can set the flag naming this text, as in h =&gt;
    /// h.police = true; the helper is also returned.
    /// </summary>
    static Language_Helper Language(Text text, System.Action<Language_Helper> where)
    {
        Language_Helper helper = text.gameObject.AddComponent<Language_Helper>();
        where(helper);
        return helper;
    }
}
