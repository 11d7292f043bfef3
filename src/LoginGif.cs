/*
 * Plays a login intro. When login is set, Start loads scene index 2 additively with activation
 * held back, and starts Escrita, which types status lines into text one step per timetext seconds.
 * ShowLogo runs in either mode and moves the mask's top offset in 47-unit steps, one step per time
 * seconds. In login mode it opens the mask, then releases the loaded scene, hides the splash
 * screen and unloads scene 1. Otherwise it closes the mask and opens the credits window partway
 * through. Escrita and ShowLogo run as independent coroutines.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoginGif : MonoBehaviour {

    public RectTransform mask;
    public float time;
    public float timetext;
    public Text text;
    /// <summary>
    /// Read only by Escrita, so it is needed only in login mode.
    /// </summary>
    public Load_Save load;
    public bool login = true;
    /// <summary>
    /// Assigned only in login mode, and read by ShowLogo's login branch after the animation.
    /// </summary>
    AsyncOperation loading;


    [Header("Para os créditos")]
    public TheEnd end;

    // Use this for initialization
    void Start ()
    {
        if (login)
        {
            loading = SceneManager.LoadSceneAsync(2, LoadSceneMode.Additive);
            // Holding activation back lets the scene load in the background while the intro plays;
            // ShowLogo releases it.
            loading.allowSceneActivation = false;
            StartCoroutine(Escrita());
        }
        StartCoroutine(ShowLogo());
	}

    IEnumerator ShowLogo()
    {
        if (login)
        {
            // Steps from -799 by 47 while below 36, which gives 18 steps. The last step sets
            // offsetMax.y to 0 (-799 + 17*47), so the loop lasts about 18*time seconds.
            int valor = -799;

            while (valor < 36)
            {
                yield return new WaitForSeconds(time);
                // offsetMin.y is kept at 1 around the offsetMax change, so only the top edge
                // moves.
                mask.offsetMin = new Vector2(mask.offsetMin.x, 1);
                mask.offsetMax = new Vector2(mask.offsetMax.x, valor);
                mask.offsetMin = new Vector2(mask.offsetMin.x, 1);
                valor += 47;
            }
            // Activation is released only after the reveal finishes, so scene 2 does not appear
            // before it.
            loading.allowSceneActivation = true;
            SplashScreen.Hide();
            SceneManager.UnloadScene(1);
        }
        else
        {
            // Reverse run from -1 down by 47 while above -850, which gives 19 steps ending at
            // -847.
            int valor = -1;
            int aux = 0;

            while (valor > -850)
            {
                aux++;
                yield return new WaitForSeconds(time);
                mask.offsetMin = new Vector2(mask.offsetMin.x, 1);
                mask.offsetMax = new Vector2(mask.offsetMax.x, valor);
                mask.offsetMin = new Vector2(mask.offsetMin.x, 1);
                valor -= 47;
                // On the 14th step (offsetMax.y = -1 - 13*47 = -612) the credits window opens
                // once, while the mask keeps closing.
                if(aux == 14)
                {
                    end.MostrarJanela();
                }
            }
        }
    }

    IEnumerator Escrita()
    {
        // The language is read once at the start, so a later switch does not change the lines
        // being typed.
        if (load.LoadLing() == (int)LC.Linguas.pt)
        {
            // Each line waits timetext first, so the seven lines take 7*timetext seconds. The
            // first assignment replaces any earlier text; later ones append after a newline.
            yield return new WaitForSeconds(timetext);
            text.text = " Procurando Servidor...";
            yield return new WaitForSeconds(timetext);
            text.text += "\n Estabelecendo conexão";
            yield return new WaitForSeconds(timetext);
            text.text += "\n Recebendo pacotes 13/100";
            yield return new WaitForSeconds(timetext);
            text.text += "\n Recebendo pacotes 59/100";
            yield return new WaitForSeconds(timetext);
            text.text += "\n Recebendo pacotes 100/100";
            yield return new WaitForSeconds(timetext);
            text.text += "\n Logando...";
            yield return new WaitForSeconds(timetext);
            text.text += "\n Bem vindo, Isaac Morton";
        }
        else
        {
            yield return new WaitForSeconds(timetext);
            text.text = " Searching Server...";
            yield return new WaitForSeconds(timetext);
            text.text += "\n Establishing connection";
            yield return new WaitForSeconds(timetext);
            text.text += "\n Receiving packages 13/100";
            yield return new WaitForSeconds(timetext);
            text.text += "\n Receiving packages 59/100";
            yield return new WaitForSeconds(timetext);
            text.text += "\n Receiving packages 100/100";
            yield return new WaitForSeconds(timetext);
            text.text += "\n Logging in...";
            yield return new WaitForSeconds(timetext);
            text.text += "\n Welcome, Isaac Morton";
        }
    }
	
}
