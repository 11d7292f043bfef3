/*
 * Builds the shared Certeza dialog, hidden under the overlays, with three panes: the notice with
 * yes, no and OK buttons, the password entry, and the hidden language list, plus a hidden eye
 * image. Each button is wired straight to its Certeza method. The dialog is handed the files,
 * messenger, save and log objects from PhoneScene's static fields, copying their current values,
 * so those fields need to be set before it runs.
 */
using UnityEngine;
using UnityEngine.UI;

// The question / password / language dialog (Certeza) that the files, the messenger and the settings share.
public static partial class PhoneScene
{
    static Certeza Dialog()
    {
        GameObject root = Builder.Obj("Certeza", overlays, false);
        Certeza c = root.AddComponent<Certeza>();
        c.certeza = root;
        c.FI = fi;
        c.MessengerM = mm;
        c.load_save = loadSave;
        c.log = setLog;
        c.canvasPai = overlays;

        c.aviso = Builder.Obj("Aviso", root);
        c.text = Builder.Text("Aviso Text", c.aviso);
        c.butSim = Builder.Button("Sim", c.aviso, null, c.ButSim).gameObject;
        // Sim and Nao get no fixed label; their text comes from the language helper flags, while
        // Okay keeps a fixed "OK".
        Language(Builder.Text("Sim Label", c.butSim), h => h.avisoPart1 = true);
        c.butNao = Builder.Button("Nao", c.aviso, null, c.ButNao).gameObject;
        Language(Builder.Text("Nao Label", c.butNao), h => h.avisoPart2 = true);
        c.butOkay = Builder.Button("Okay", c.aviso, "OK", c.ButOkay).gameObject;

        c.senhaob = Builder.Obj("Senha", root, false);
        c.tituloSenha = Builder.Text("Senha Title", c.senhaob);
        Text field;
        c.a = Builder.Input("Senha Input", c.senhaob, out field);
        c.senhaInput = c.a.gameObject;
        c.senhaField = field;
        // Builder.Input adds the placeholder Text before the input's own text, so child 0 is the
        // placeholder, not the typed text.
        c.senhaHold = c.senhaInput.transform.GetChild(0).GetComponent<Text>();
        c.senhaInput.AddComponent<RemoveSpaceInput>().a = c.a;
        c.butEnviar = Builder.Button("Enviar", c.senhaob, "OK", c.ButEnviar).gameObject;
        c.butCancelar = Builder.Button("Cancelar", c.senhaob, "X", c.ButCancelar).gameObject;
        c.avisoIncorreto = Builder.Text("Incorreto", c.senhaob, "", false).gameObject;

        // The language choice: Prefabs.MudarLingua closes the fifth parent of its button and that one's parent; then
        // Messenger_Master.RefazerConversas builds the chats again in the new language.
        GameObject lingua = Builder.Obj("Lingua", root, false);
        // This nesting gives each language button the parent chain holder, Lista, Fundo, Janela,
        // Lingua, which makes Lingua its fifth parent and root that one's parent.
        GameObject lista = Builder.Obj("Lista", Builder.Obj("Fundo", Builder.Obj("Janela", lingua)));
        LanguageButton("PT", lista, LC.Linguas.pt);
        LanguageButton("EN", lista, LC.Linguas.en);
        languagePanel = lingua;

        c.theEye = Builder.Image("The Eye", root, "the_eye", false).gameObject;
        return c;
    }

    static GameObject languagePanel;

    static void LanguageButton(string name, GameObject lista, LC.Linguas lingua)
    {
        GameObject holder = Builder.Obj(name, lista);
        Prefabs prefab = Builder.Obj("Button " + name, holder).AddComponent<Prefabs>();
        Builder.Text("Button " + name + " Label", prefab.gameObject, name == "PT" ? "Português" : "English");
        // The lambda captures this button's prefab and language: it switches the language first,
        // then calls lc.Checar, then rebuilds the chats.
        Builder.Button(prefab.gameObject, () => { prefab.MudarLingua((int)lingua); lc.Checar(); mm.RefazerConversas(); });
    }
}
