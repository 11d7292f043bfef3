/*
 * Checkbox for the Grayscale image effect. Each click flips eeffects, swaps the checkBox sprite,
 * changes whether the Grayscale component is enabled and stores the new value with
 * loadSave.SaveGrayScale. Press and release show and hide the effect image and clear
 * MusicButtonPrefab.scrolling.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;

public class Set_GrayScale : MonoBehaviour {

    public Image effect;
    public Image checkBox;
    public Sprite checkBoxs;
    public Sprite checkBoxn;
    public bool eeffects;
    public Grayscale eH;
    private int eff;
    public Load_Save loadSave;
    public Color color = new Color(7.90f, 7.90f, 7.94f, 07.07f);
    public Color color2 = new Color(0f, 0f, 0f);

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
        // The toggle runs only when scrolling is false at click time and checkBoxn is assigned.
        if (!MusicButtonPrefab.scrolling && checkBoxn != null)
        {
            if (!eeffects)
            {
                checkBox.sprite = checkBoxn;
                eH.enabled = true;
                eeffects = !eeffects;
            }
            else
            {
                checkBox.sprite = checkBoxs;
                // Turning off disables the component only when it has no textureRamp. With a ramp
                // set, eeffects becomes false and is saved, but the component stays enabled.
                if(eH.textureRamp == null)
                {
                    eH.enabled = false;
                }
                eeffects = !eeffects;
            }
            loadSave.SaveGrayScale(eeffects);
            // Flushes the stored value to disk immediately.
            PlayerPrefs.Save();         
        }
    }
}
