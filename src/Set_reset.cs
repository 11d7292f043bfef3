/*
 * Reset button that asks for confirmation before clearing saved progress. A tap opens the aviso
 * dialog with localized texts from LC.Reset. Reiniciar wipes PlayerPrefs but keeps the HighScore
 * value and the spookyy and skipper flags, then reloads scene 0. Cancelar only hides the dialog.
 * TheEnd also opens this dialog by calling OnMouseUpAsButton.
 */
using LICC;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Set_reset : MonoBehaviour {
    public Image effect;
    int eff;
    public Load_Save loadSave;
    public GameObject aviso;
    public Text pergunta, sim, não;
    public Color color = new Color(7.9f, 7.9f, 7.94f, 7.07f);
    public Color color2 = new Color(0f, 0f, 0f);

    // Use this for initialization
    void Awake()
    {
        effect.enabled = false;

    }


    public void OnMouseDown()
    {
        effect.enabled = true;
        MusicButtonPrefab.scrolling = false;
        effect.CrossFadeColor(color, 0f, false, true);

    }

    public void OnMouseUp()
    {

        MusicButtonPrefab.scrolling = false;
        effect.CrossFadeColor(color2, 0f, false, true);
        effect.enabled = false;
    }

    public void OnMouseUpAsButton()
    {
        if (!MusicButtonPrefab.scrolling)
        {
            aviso.SetActive(true);
            // The row is the current language index. Columns 0, 2 and 3 fill the question and the
            // two answers.
            pergunta.text = LC.Reset[(int)LC.ling, 0];
            sim.text = LC.Reset[(int)LC.ling, 2];
            não.text = LC.Reset[(int)LC.ling, 3];
        }
        // The highlight is hidden even when scrolling blocked the dialog.
        effect.enabled = false;
    }

    public void Reiniciar()
    {
        int save;
        // Each value to keep is read before DeleteAll and defaults to 0 or false when its key is
        // absent.
        if (PlayerPrefs.HasKey("HighScore"))
        {
            save = PlayerPrefs.GetInt("HighScore");
        }
        else
        {
            save = 0;
        }

        bool spookyy;
        if (PlayerPrefs.HasKey("spookyy"))
        {
            spookyy = PlayerPrefsX.GetBool("spookyy");
        }
        else
        {
            spookyy = false;
        }

        bool skipper;
        if (PlayerPrefs.HasKey("skipper"))
        {
            skipper = PlayerPrefsX.GetBool("skipper");
        }
        else
        {
            skipper = false;
        }
        PlayerPrefs.DeleteAll();
        // Default values are not rewritten, so a zero score or a false flag stays absent after the
        // reset.
        if (save != 0)
        {
            PlayerPrefs.SetInt("HighScore", save);
            // This runs after HighScore is restored, so Load_Save can see the kept score.
            loadSave.CheckLoopAchivment();
        }
        if (spookyy)
        {
            PlayerPrefsX.SetBool("spookyy", spookyy);
        }
        if (skipper)
        {
            PlayerPrefsX.SetBool("skipper", skipper);
        }

        PlayerPrefs.Save();
        // Loads build index 0, restarting the game with the trimmed preferences.
        SceneManager.LoadScene(0);
    }

    public void Cancelar()
    {
        aviso.SetActive(false);
    }
}
