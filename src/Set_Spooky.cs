/*
 * Settings checkbox that switches a Grayscale image effect with a custom ramp texture, along with
 * a themed set of labels and icon. Enabling assigns the ramp, turns the effect on and applies the
 * spooky texts and skull icon through MudarDetalhes(false). Disabling always clears the ramp and
 * restores the normal details. It turns the effect off only when the Set_GrayScale toggle in outro
 * has its own flag off. Each tap ends by saving the flag through Load_Save and PlayerPrefs.
 */
using LICC;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class Set_Spooky : MonoBehaviour
{

    public Image effect;
    public Image checkBox;
    public Sprite checkBoxs;
    public Sprite checkBoxn;
    public bool eeffects;
    public Grayscale eH;
    public Set_GrayScale outro;
    public Texture2D texture;
    int eff;
    public Load_Save loadSave;
    private bool ativo;
    public Text iconetxt;
    public Text titulotxt;
    public Text menutxt;
    public Sprite nave;
    public Sprite caveira;
    public Image icone;
    public Color color = new Color(7.9f, 7.9f, 7.94f, 7.07f);
    public Color color2 = new Color(0f, 0f, 0f);


    // Use this for initialization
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
        if (!MusicButtonPrefab.scrolling)
        {
            if (checkBoxn != null)
            {
                if (eeffects == false)
                {
                    checkBox.sprite = checkBoxn;

                    // The ramp texture is assigned on the Grayscale component before the component
                    // is enabled.
                    eH.textureRamp = texture;
                    ativo = true;
                    eH.enabled = true;
                    eeffects = !eeffects;
                    MudarDetalhes(false);
                }
                else
                {
                    checkBox.sprite = checkBoxs;
                    // The ramp is cleared in every case; only disabling the effect depends on the
                    // other toggle.
                    eH.textureRamp = null;
                    // If outro's flag is still true, eH stays enabled, now running without this
                    // ramp texture.
                    if (!outro.eeffects)
                    {
                        eH.enabled = false;
                        ativo = false;
                    }

                    eeffects = !eeffects;
                    MudarDetalhes(true);
                }
                loadSave.SaveGraySpooky(eeffects);
                PlayerPrefs.Save();
            }
        }
    }

    /// <summary>
    /// When normal is true, this sets the Loopanic labels and the nave sprite, rotated 90 degrees
    /// about z. When it is false, it sets the Spookypanic labels and the caveira sprite at zero
    /// rotation. The same three texts and the icon are rewritten each time.
    /// </summary>
    public void MudarDetalhes(bool normal)
    {

        if (normal)
        {
            iconetxt.text = "Loopanic.exe";
            titulotxt.text = "Loopanic.exe";
            menutxt.text = "Loop Panic";
            icone.sprite = nave;
            icone.gameObject.transform.rotation = Quaternion.Euler(0, 0, 90);


        }
        else
        {
            iconetxt.text = "Spookypanic.exe";
            titulotxt.text = "Spookypanic.exe";
            menutxt.text = "Spooky Panic";
            icone.sprite = caveira;
            icone.transform.rotation.Set(0, 0, -90, 0);
            icone.gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);


        }
    }
}
