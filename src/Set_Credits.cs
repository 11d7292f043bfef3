/*
 * Credits button. Awake hides effect; it shows while pressed and hides on release. A click calls
 * back.Voltar, hides Icones, sets CM.voltarMenu and passes fileImage.Credits the LC.Creditos entry
 * at row LC.ling, column 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Set_Credits : MonoBehaviour {

    public Image effect;
    int eff;
    public Load_Save loadSave;
    public BackButton back;
    public GameObject Icones;
    public CloseMessage CM;
    public File_Images fileImage;
    public Color color = new Color(7.90f, 7.90f, 7.94f, 07.07f);
    public Color color2 = new Color(0f, 0f, 0f);

    void Awake()
    {
        effect.enabled = false;
    }

	public void OnMouseDown()
	{
        effect.enabled = true;
        MusicButtonPrefab.scrolling = false;
        // A zero duration applies the color at once instead of fading.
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
        back.Voltar();
        Icones.SetActive(false);
        CM.voltarMenu = true;
        fileImage.Credits(LC.Creditos[(int)LC.ling, 0]);
        // effect is hidden here as well as in OnMouseUp, so it ends hidden after a click.
        effect.enabled = false;
    }
}
