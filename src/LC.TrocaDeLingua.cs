/*
 * Keeps the game's current language in the static field ling and copies the matching strings into
 * the UI. OnEnable loads the saved language index, and TrocarLinguagem sets a new one; both then
 * call MudarTudo. MudarTudo updates the settings label, fills the menu, title and settings Text
 * arrays from tables indexed by [language, position], and saves the index. When the field a is
 * already 1, it also rebuilds the menu underlines, with a coroutine that sets the font one frame
 * later. Checar walks the canvas hierarchy recursively and turns off rich text on every Text it
 * finds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class LC : MonoBehaviour
{

    //---------------------------------------//
    //Onde fica todos os textos
    //Publico
    //---------------------------------------//

    public enum Linguas { pt, en }

    //No início do jogo, pegar a última língua que o jogador deixou
    public void OnEnable()
    {
        // The stored integer is cast back to Linguas, so 0 gives pt and 1 gives en; MudarTudo
        // saves the same integer.
        ling = (Linguas)load_save.LoadLing();
        MudarTudo();
    }

    /// <summary>
    /// With first true, the walk starts at canvas's children; recursive calls pass false with the
    /// child to descend into. pai is only read when first is false.
    /// </summary>
    public void Checar(bool first = true, Transform pai = null)
    {

        if (first)
        {
            if (canvas.childCount != 0)
            {

                foreach (Transform t in canvas)
                {


                    if (t.childCount != 0)
                    {

                        // Descendants are handled before the node's own Text.
                        Checar(false, t);
                    }

                    if (t.GetComponent<Text>())
                    {

                        t.GetComponent<Text>().supportRichText = false;
                    }


                }

            }
        }
        else
        {

            if (pai.childCount != 0)
            {

                foreach (Transform t in pai)
                {


                    if (t.childCount != 0)
                    {

                        Checar(false, t);
                    }

                    if (t.GetComponent<Text>())
                    {

                        t.GetComponent<Text>().supportRichText = false;
                    }




                }


            }


        }

    }

    //Mudar a língua do jogo
    public void TrocarLinguagem(Linguas qual)
    {
        ling = qual;
        MudarTudo();
    }

    //Mudando tudo
    public void MudarTudo()
    {

        MudarTextSettings();
        MudarLingua(UiMenu, Ui_Menu);
        // Underline runs only when a is 1; otherwise a is set to 1, so the next call does run it.
        if (a == 1)
        {
            Underline();
        }
        else
        {
            a = 1;
        }
        MudarLingua(UiTitulos, Ui_Menu_titulos);
        MudarLingua(OpcoesSettingsTexts, OpcoesSettings);
        load_save.SaveLing((int)ling);
    }


    //Muda a lingua

    void MudarLingua(Text[] lugarDoTexto, string[,] texto)
    {
        // Row is the language and column is the slot, so with ling en (1) and i 2 it reads
        // texto[1, 2]. texto needs at least as many columns as lugarDoTexto has entries.
        for (int i = 0; i < lugarDoTexto.GetLength(0); i++)
        {
            lugarDoTexto[i].text = texto[(int)ling, i];
        }
    }

    //Coloca underlines nos textos do Menu
    void Underline()
    {
        for (int i = 0; i < UiMenu.GetLength(0); i++)
        {
            // MenuDaVergonha[i] is paired with UiMenu[i]. Its "Text(Clone)" children from an
            // earlier pass are removed so that repeated language changes don't stack copies.
            foreach (Transform child in MenuDaVergonha[i].transform)
            {
                if (child.name == "Text(Clone)")
                {
                    Destroy(child.gameObject);
                }
            }

            // Each call adds a new Underline component with a fixed special height of -0.5.
            Underline newUnder = UiMenu[i].gameObject.AddComponent<Underline>();
            newUnder.casoEspecial = true;
            newUnder.alturaEspecial = -0.5f;


        }

        StartCoroutine(Underline2());

    }

    IEnumerator Underline2()

    {
        // Records whether SoOrganizando was already active, so that it is left in that state at
        // the end.
        bool organizandoMesmo = false;

        if (SoOrganizando.activeInHierarchy)
        {

            organizandoMesmo = true;

        }
        else
        {

            SoOrganizando.SetActive(true);
        }

        // The font is set only after the end of the frame, once the frame's other work has run.
        yield return new WaitForEndOfFrame();

        for (int i = 0; i < UiMenu.GetLength(0); i++)
        {
            foreach (Transform child in MenuDaVergonha[i].transform)
            {
                if (child.name == "Text(Clone)")
                {
                    child.GetComponent<Text>().font = Fonte;
                }

            }

        }
        // SoOrganizando is switched off again only if this coroutine turned it on.
        if (!organizandoMesmo)
        {

            SoOrganizando.SetActive(false);
        }

    }

    //Muda o Texto da línguagem no Setting
    void MudarTextSettings()
    {
        // Any value other than pt shows "EN".
        if (ling == Linguas.pt)
        {
            Pt_En.text = "PT";
        }
        else
        {
            Pt_En.text = "EN";
        }
    }

}
