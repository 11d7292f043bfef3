/*
 * Ending sequence that runs when this object is enabled. It calls Voltar three times, fills
 * localized texts from LC.OFim, hides the icons, shows the log-off screen and stores the skipper
 * flag. Its public methods then fade in a dark overlay and open a window. From that window the
 * player can view the credits, return to the game, or open the reset dialog.
 */
using System.Collections;
using System.Collections.Generic;
using LICC;
using UnityEngine;
using UnityEngine.UI;

public class TheEnd : MonoBehaviour
{
    public GameObject logOff, janela, credits, blacku, icones,xisinho;
    public Set_reset reset;
    public Text final, creditos, continuar, restart;
    public BackButton backB;
    public Load_Save load_save;
    private void OnEnable()
    {
        backB.Voltar();
        backB.Voltar();
        backB.Voltar();
        creditos.text = LC.OFim[(int)LC.ling, 2];
        continuar.text = LC.OFim[(int)LC.ling, 3];
        restart.text = LC.OFim[(int)LC.ling, 4];
        icones.SetActive(false);
        logOff.SetActive(true);
        // skipper is saved before LoadSkipper runs, so the load sees true. Set_reset also keeps
        // this flag across a reset.
        PlayerPrefsX.SetBool("skipper", true);
        PlayerPrefs.Save();
        load_save.LoadSkipper();
    }
    public void MostrarJanela()
    {
        StartCoroutine(Janela());
    }

    IEnumerator Janela()
    {
        // blacku fades to full alpha over 2 seconds, and the window appears after 1 second,
        // halfway through the fade.
        LeanTween.alpha(blacku.transform as RectTransform, 1, 2);
        yield return new WaitForSeconds(1);
        janela.SetActive(true);
    }
    public void MostrarCreditos()
    {
        janela.SetActive(false);
        logOff.SetActive(false);
        blacku.SetActive(false);
        // This marks the close button to return to the menu, then opens the credits through
        // Set_Credits' tap handler.
        xisinho.GetComponent<CloseMessage>().voltarMenu = true;
        credits.GetComponent<Set_Credits>().OnMouseUpAsButton();
    }

    public void VoltarParaOJogo()
    {
        janela.SetActive(false);
        logOff.SetActive(false);
        blacku.SetActive(false);
        // The icons hidden in OnEnable come back when play resumes.
        icones.SetActive(true);
    }

    public void Reiniciar()
    {
        // This opens the reset confirmation, which only appears while the scrolling flag is false.
        reset.OnMouseUpAsButton();
    }
}
