/*
 * Language button in settings. Press and release show and hide the effect image. A click made
 * while not scrolling hides the senhaPai and avisoPai objects and shows avisoDel and langPai.
 * MudarValor passes the change on to lc.MudarTudo.
 */
using UnityEngine;
using UnityEngine.UI;

public class Set_Language : MonoBehaviour {

    public Image effect;
    public Load_Save loadSave;
    public LC lc;
    public GameObject avisoDel;
    public GameObject langPai;
    public GameObject avisoPai;
    public GameObject senhaPai;
    public Color color = new Color(7.90f, 7.90f, 7.94f, 07.07f);
    public Color color2 = new Color(0f,0f,0f);

    void Awake()
    {
        effect.enabled = false;
    }

	public void OnMouseDown()
	{
        MusicButtonPrefab.scrolling = false;
        effect.CrossFadeColor(color, 0f, false, true);
        effect.enabled = true;
	}

	public void OnMouseUp()
	{
        MusicButtonPrefab.scrolling = false;
        effect.CrossFadeColor(color2, 0f, false, true);
        effect.enabled = false;
	}


    public void OnMouseUpAsButton()
    {
        // A click is ignored while the shared scrolling flag is true, which press and release
        // otherwise reset to false.
        if (!MusicButtonPrefab.scrolling)
        {
            senhaPai.SetActive(false);
            avisoPai.SetActive(false);
            avisoDel.SetActive(true);
            langPai.SetActive(true);
        }
    }

    public void MudarValor()
    {
        lc.MudarTudo();
    }
}
