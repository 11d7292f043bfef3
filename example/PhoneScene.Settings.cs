/*
 * Builds the settings window as one page whose rows are added in display order under four section
 * headings, filling lc.OpcoesSettingsTexts slots 0 to 3. Each row comes from Row, which adds the
 * option component, its pressed image and the shared Load_Save. The visual rows also get overlay
 * objects on the phone canvas, most of them inactive at first. Build runs this after Core and
 * before Music and Story, which read spooky and reset from here and find the "Settings
 * Page/Credits" row by path.
 */
using UnityEngine;
using UnityEngine.UI;

// The settings window: one page of options in four sections, each option a row with its pressed effect and check box.
public static partial class PhoneScene
{
    static void Settings()
    {
        // The page name and the "Credits" row name together form the path TheEndScreens looks up,
        // so renaming either breaks that lookup.
        GameObject page = Builder.Obj("Settings Page", settingsWindow);
        boSettings.paginas = new[] { page };
        // Four slots, one per section heading in the order Visual, Game, Language, About; all four
        // are filled below.
        lc.OpcoesSettingsTexts = new Text[4];

        lc.OpcoesSettingsTexts[0] = Builder.Text("Section Visual", page, "Visual");
        Set_Effects effectsRow = Row<Set_Effects>("Effects", page, true);
        effectsRow.eH = Builder.Image("Effects Overlay", canvas, "effects_overlay", false).gameObject;
        Set_GrayScale grayRow = Row<Set_GrayScale>("Grayscale", page, true);
        grayRow.eH = grayscale;
        Set_LoopEffects loopRow = Row<Set_LoopEffects>("Loop Effects", page, true);
        // Ten drop images sit under one inactive object tilted 10 degrees on z, and the loop row
        // switches the whole object through eH.
        GameObject rain = Builder.Obj("Loop Effects Rain", canvas, false);
        ElipticalRain eliptical = rain.AddComponent<ElipticalRain>();
        eliptical.coisas = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            eliptical.coisas[i] = Builder.Image("Drop " + i, rain, "drop").gameObject;
        }
        eliptical.eulerAngles = new Vector3(0, 0, 10);
        loopRow.eH = rain;
        Set_Perspective perspectiveRow = Row<Set_Perspective>("Perspective", page, true);
        perspectiveRow.perspective = Builder.Image("Perspective Overlay", canvas, "perspective", false).gameObject;
        Set_ScanLine scanRow = Row<Set_ScanLine>("Scanline", page, true);
        // ScanLine rolls its material on an object that stays active; the row shows and hides the lines over it.
        GameObject scan = Builder.Obj("Scanline", canvas);
        scan.AddComponent<Renderer>().material = new Material();
        scanLine = scan.AddComponent<ScanLine>();
        scanLine.load_save = loadSave;
        scanLine.speed = 1;
        scanRow.scanLine = Builder.Image("Scanline Overlay", scan, "scanline", false).gameObject;
        scanRow.ScanLine = scanLine;
        // Set_StopScanline shows checkBoxs while the scanline is stopped: its ticked box.
        Set_StopScanline stopRow = Row<Set_StopScanline>("Stop Scanline", page, true);
        // These assignments run after Row, so they replace any check box sprites Row set by name.
        stopRow.scanLine = scanLine;
        stopRow.checkBoxs = Builder.Sprite("checkbox_ticked");
        stopRow.checkBoxn = Builder.Sprite("checkbox_empty");
        spooky = Row<Set_Spooky>("Spooky", page, true);
        spooky.eH = grayscale;
        spooky.outro = grayRow;
        spooky.texture = new Texture2D(256, 1);
        spooky.nave = Builder.Sprite("icon_loopanic");
        spooky.caveira = Builder.Sprite("icon_spookypanic");
        // The Loopanic icon is found by the object name Icon gave it under icones; its label and
        // picture go to the Spooky row along with the Loopanic window's title and menu texts.
        SelectSquareAll loopanicIcon = icones.transform.Find("Loopanic").GetComponent<SelectSquareAll>();
        spooky.iconetxt = loopanicIcon.text;
        spooky.icone = loopanicIcon.icone;
        spooky.titulotxt = Builder.Text("Loopanic Title", loopanicWindow, "Loopanic.exe");
        spooky.menutxt = Builder.Text("Loopanic Menu", loopanicWindow, "Loop Panic");
        // The Spooky row starts hidden, as does Time Skip below; they appear only once something
        // activates them.
        spooky.gameObject.SetActive(false);

        lc.OpcoesSettingsTexts[1] = Builder.Text("Section Game", page, "Game");
        Set_Music musicRow = Row<Set_Music>("Music Autoplay", page, true);
        timeSkip = Row<Set_TimeSkip>("Time Skip", page, true);
        timeSkip.gameObject.SetActive(false);

        lc.OpcoesSettingsTexts[2] = Builder.Text("Section Language", page, "Language");
        Set_Language language = Row<Set_Language>("Language", page, false);
        lc.Pt_En = Builder.Text("Pt_En", language.gameObject, "PT");
        language.lc = lc;
        language.avisoDel = certeza.gameObject;
        language.langPai = languagePanel;
        language.avisoPai = certeza.aviso;
        language.senhaPai = certeza.senhaob;

        lc.OpcoesSettingsTexts[3] = Builder.Text("Section About", page, "About");
        Set_Credits credits = Row<Set_Credits>("Credits", page, false);
        credits.back = back;
        credits.Icones = icones;
        credits.CM = visualizerClose;
        credits.fileImage = fi;
        reset = Row<Set_reset>("Reset", page, false);
        // The reset question is an inactive object on the overlays canvas; Yes calls Reiniciar, No
        // calls Cancelar, and their label texts stay on the row as sim and não.
        reset.aviso = Builder.Obj("Reset Question", overlays, false);
        reset.pergunta = Builder.Text("Reset Question Text", reset.aviso);
        reset.sim = Builder.Text("Reset Yes Label", Builder.Button("Reset Yes", reset.aviso, null, reset.Reiniciar).gameObject);
        reset.não = Builder.Text("Reset No Label", Builder.Button("Reset No", reset.aviso, null, reset.Cancelar).gameObject);

        // Done last because every row must exist first; each row also holds loadSave through Row,
        // so the two refer to each other.
        loadSave.effects = effectsRow;
        loadSave.grayScale = grayRow;
        loadSave.loopEffects = loopRow;
        loadSave.perspective = perspectiveRow;
        loadSave.scanLine = scanRow;
        loadSave.spooky = spooky;
        loadSave.timeSkip = timeSkip;
        loadSave.music = musicRow;
    }

    // An option row: click area, pressed effect, label and, for the on/off options, the check box and its two sprites.
    static T Row<T>(string name, GameObject page, bool checkBox) where T : MonoBehaviour
    {
        // name is both the object name and the label text, so "Music Autoplay" shows as its own
        // label; the pressed image and box take the name plus a suffix.
        GameObject row = Builder.Obj(name, page);
        Builder.Collider(row);
        T option = row.AddComponent<T>();
        Builder.Field(option, "effect", Builder.Image(name + " Pressed", row, "pressed"));
        Builder.Field(option, "loadSave", loadSave);
        if (checkBox)
        {
            // The box starts with the empty sprite; rows built without a box (Language, Credits,
            // Reset) get none of these three fields.
            Builder.Field(option, "checkBox", Builder.Image(name + " Box", row, "checkbox_empty"));
            Builder.Field(option, "checkBoxn", Builder.Sprite("checkbox_ticked"));
            Builder.Field(option, "checkBoxs", Builder.Sprite("checkbox_empty"));
        }
        Builder.Text(name + " Label", row, name);
        return option;
    }
}
