/*
 * Settings checkbox that shows or hides a perspective object on each tap and stores the choice.
 * Pressing shows a tinted highlight image and releasing hides it. A tap acts only while the shared
 * MusicButtonPrefab.scrolling flag is false.
 */
using LICC;
using UnityEngine;
using UnityEngine.UI;

public class Set_Perspective : MonoBehaviour
{

    public Image effect;
    public Image checkBox;
    public Sprite checkBoxs;
    public Sprite checkBoxn;
    public bool pperspective;
    public GameObject perspective;
    public Load_Save loadSave;

    public Color color = new Color(7.9f, 7.9f, 7.94f, 7.07f);
    public Color color2 = new Color(0f, 0f, 0f);
    // Use this for initialization
    void Awake()
    {
        // The highlight stays hidden until the first press.
        effect.enabled = false;

    }


    public void OnMouseDown()
    {
        MusicButtonPrefab.scrolling = false;
        // A zero-length fade applies the tint at once, alpha included.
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
            // Nothing is toggled or saved if the checkBoxn sprite is unassigned.
            if (checkBoxn != null)
            {
                // When the flag is off, this shows checkBoxn and activates the object. Otherwise
                // it shows checkBoxs and deactivates the object. Both branches invert the flag.
                if (pperspective == false)
                {
                    checkBox.sprite = checkBoxn;
                    perspective.SetActive(true);
                    pperspective = !pperspective;
                }
                else
                {
                    checkBox.sprite = checkBoxs;
                    perspective.SetActive(false);
                    pperspective = !pperspective;
                }
                // The new value is passed to Load_Save, and PlayerPrefs.Save then writes the
                // preferences to disk at once.
                loadSave.SavePerspective(pperspective);
                PlayerPrefs.Save();
            }
        }
    }
}
