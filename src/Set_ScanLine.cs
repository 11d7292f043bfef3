/*
 * Settings checkbox that turns the scan-line object on or off and stores the choice. It uses the
 * same press highlight and scrolling guard as the other setting toggles. Turning it on calls Roll
 * only when the stop-scanline preference read through Load_Save is off. Turning it off always
 * calls Stop.
 */
using LICC;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Set_ScanLine : MonoBehaviour
{

    public Image effect;
    public Image checkBox;
    public Sprite checkBoxs;
    public Sprite checkBoxn;
    public bool sscanLine;
    public GameObject scanLine;
    public Load_Save loadSave;
    /// <summary>
    /// This field shares its type's name, and the calls below go to this instance.
    /// </summary>
    public ScanLine ScanLine;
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
                if (sscanLine == false)
                {
                    checkBox.sprite = checkBoxn;
                    scanLine.SetActive(true);
                    sscanLine = !sscanLine;

                    // While the stop preference is on, the object is activated without Roll being
                    // called.
                    if (!loadSave.LoadStopScanline())
                    {
                        ScanLine.Roll();
                    }

                }
                else
                {
                    checkBox.sprite = checkBoxs;
                    scanLine.SetActive(false);

                    // Stop runs whatever the stop preference holds.
                    ScanLine.Stop();

                    sscanLine = !sscanLine;
                }
                // The flag already holds its new value here, so that value is the one saved.
                loadSave.SaveScanline(sscanLine);
                PlayerPrefs.Save();
            }
        }
    }
}
