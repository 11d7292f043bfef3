/*
 * Settings checkbox for a time-skip option whose current state other code can query through
 * PodePularTempo. It shares the press highlight and scrolling guard of the other toggles. A tap
 * flips eeffects and swaps the checkbox sprite. It then stores the value through the static
 * Load_Save.SaveTimeSkip and saves PlayerPrefs.
 */
using LICC;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class Set_TimeSkip : MonoBehaviour {

    public Image effect;
    public Image checkBox;
    public Sprite checkBoxs;
    public Sprite checkBoxn;
    public bool eeffects;
    int eff;
    public Load_Save loadSave;
    public Color color = new Color(7.9f, 7.9f, 7.94f, 7.07f);
    public Color color2 = new Color(0f, 0f, 0f);

    /// <summary>
    /// Returns the inverse of eeffects: true while the flag is off and false once it is on.
    /// </summary>
    public bool PodePularTempo()
    {
        if(eeffects)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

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
                // Only the sprite and the flag change here; no other scene object is toggled.
                if (eeffects == false)
                {
                    checkBox.sprite = checkBoxn;


                    eeffects = !eeffects;

                    
                }
                else
                {
                    checkBox.sprite = checkBoxs;

                    eeffects = !eeffects;
                }
                // SaveTimeSkip is called on the Load_Save type itself, not on the loadSave field.
                Load_Save.SaveTimeSkip(eeffects);
                PlayerPrefs.Save();
            }

        }
    }
}
