/*
 * One of a pair of language radio buttons on the login screen, each linked to the other through
 * SLL. Start selects the button whose pt flag matches the saved language by simulating a click. A
 * click saves the language, unticks the partner and re-runs Start on each LoginLanguageHelper in
 * LH, so labels switch at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Set_Language_login : MonoBehaviour {

    public LoginLanguageHelper[] LH;
    public Image effect;
    public Image checkBox;
    public Sprite checkBoxs;
    public Sprite checkBoxn;
    public bool sscanLine;
    public bool pt;
    public GameObject video;
    public Load_Save loadSave;
    public Set_Language_login SLL;
    public GameObject baixarVideo;
    public Color color = new Color(7.90f, 7.90f, 7.94f, 07.07f);
    public Color color2 = new Color(0f, 0f, 0f);

    void Awake()
    {
    }

    public void Start()
    {
        if (loadSave.LoadLing() == (int)LC.Linguas.pt)
        {
            if (pt)
            {
                // Clearing sscanLine first makes the simulated click take the select branch, even
                // if the field was set in the Inspector.
                sscanLine = false;
                OnMouseUpAsButton();
            }
        }
        else
        {
            if (!pt)
            {
                sscanLine = false;
                OnMouseUpAsButton();
            }
        }
        // effect is hidden here, after the simulated click, rather than in Awake.
        effect.enabled = false;
    }
	public void OnMouseDown()
	{
        effect.CrossFadeColor(color, 0f, false, true);
        effect.enabled = true;
	}

	public void OnMouseUp()
	{
        effect.CrossFadeColor(color2, 0f, false, true);
        effect.enabled = false;
	}

    public void OnMouseUpAsButton()
    {
        if (checkBoxn != null)
        {
            // Only a button that is not yet selected saves a language. Clicking the selected one
            // skips to the refresh below.
            if (!sscanLine)
            {
                // In this class checkBoxs marks the selected button and checkBoxn the unselected
                // one.
                checkBox.sprite = checkBoxs;
                sscanLine = !sscanLine;
                if(SLL.sscanLine)
                {
                    SLL.checkBox.sprite = checkBoxn;
                    SLL.sscanLine = false;
                }
                if (pt)
                {
                    baixarVideo.SetActive(true);
                    loadSave.SaveLing((int)LC.Linguas.pt);
                }
                else
                {
                    loadSave.SaveLing((int)LC.Linguas.en);
                }
            }
            // These steps run on every click, so clicking the already selected Portuguese button
            // still shows video.
            PlayerPrefs.Save();
            // Must come after SaveLing, because each helper reads the saved language in its Start.
            MudarLingua();
            if(pt)
            {
                video.SetActive(true);
            }
        }
    }

    void MudarLingua()
    {
        // For a one-dimensional array, GetLength(0) equals LH.Length.
        for (int i = 0; i < LH.GetLength(0); i++)
        {
            LH[i].Start();
        }
    }
}
