using UnityEngine;
using UnityEngine.UI;

// The question / password / language dialog (Certeza) that the files, the messenger and the settings share.
public static partial class PhoneScene
{
    static Certeza Dialog()
    {
        GameObject root = B.Obj("Certeza", overlays, false);
        Certeza c = root.AddComponent<Certeza>();
        c.certeza = root;
        c.FI = fi;
        c.MessengerM = mm;
        c.load_save = loadSave;
        c.log = setLog;
        c.canvasPai = overlays;

        c.aviso = B.Obj("Aviso", root);
        c.text = B.Text("Aviso Text", c.aviso);
        c.butSim = B.Button("Sim", c.aviso, null, c.ButSim).gameObject;
        Language(B.Text("Sim Label", c.butSim), h => h.avisoPart1 = true);
        c.butNao = B.Button("Nao", c.aviso, null, c.ButNao).gameObject;
        Language(B.Text("Nao Label", c.butNao), h => h.avisoPart2 = true);
        c.butOkay = B.Button("Okay", c.aviso, "OK", c.ButOkay).gameObject;

        c.senhaob = B.Obj("Senha", root, false);
        c.tituloSenha = B.Text("Senha Title", c.senhaob);
        Text field;
        c.a = B.Input("Senha Input", c.senhaob, out field);
        c.senhaInput = c.a.gameObject;
        c.senhaField = field;
        c.senhaHold = c.senhaInput.transform.GetChild(0).GetComponent<Text>();
        c.senhaInput.AddComponent<RemoveSpaceInput>().a = c.a;
        c.butEnviar = B.Button("Enviar", c.senhaob, "OK", c.ButEnviar).gameObject;
        c.butCancelar = B.Button("Cancelar", c.senhaob, "X", c.ButCancelar).gameObject;
        c.avisoIncorreto = B.Text("Incorreto", c.senhaob, "", false).gameObject;

        // The language choice: Prefabs.MudarLingua closes the fifth parent of its button and that one's parent; then
        // Messenger_Master.RefazerConversas builds the chats again in the new language.
        GameObject lingua = B.Obj("Lingua", root, false);
        GameObject lista = B.Obj("Lista", B.Obj("Fundo", B.Obj("Janela", lingua)));
        LanguageButton("PT", lista, 0);
        LanguageButton("EN", lista, 1);
        languagePanel = lingua;

        c.theEye = B.Image("The Eye", root, "the_eye", false).gameObject;
        return c;
    }

    static GameObject languagePanel;

    static void LanguageButton(string name, GameObject lista, int lingua)
    {
        GameObject holder = B.Obj(name, lista);
        Prefabs prefab = B.Obj("Button " + name, holder).AddComponent<Prefabs>();
        B.Text("Button " + name + " Label", prefab.gameObject, name == "PT" ? "Português" : "English");
        B.Button(prefab.gameObject, () => { prefab.MudarLingua(lingua); lc.Checar(); mm.RefazerConversas(); });
    }
}
