/*
 * Settings checkbox for a stop-scanline preference that lives only in Load_Save, not in a local
 * field. Awake shows the stored value on the checkbox. Each tap writes the opposite value and
 * calls Roll or Stop on the ScanLine to match. Set_ScanLine reads the same preference before
 * deciding whether to call Roll.
 */
using LICC;
using UnityEngine;
using UnityEngine.UI;

public class Set_StopScanline : MonoBehaviour {

    public Image effect;
    public Image checkBox;
    public Sprite checkBoxs;
    public Sprite checkBoxn;
    public Load_Save loadSave;
    public ScanLine scanLine;
    public Color color = new Color(7.9f, 7.9f, 7.94f, 7.07f);
    public Color color2 = new Color(0f, 0f, 0f);
    // Use this for initialization
    void Awake()
    {
        effect.enabled = false;

        // A stored true shows checkBoxs and a false shows checkBoxn, the same mapping the tap
        // handler uses.
        if (loadSave.LoadStopScanline())
        {
            checkBox.sprite = checkBoxs;
        }
        else
        {
            checkBox.sprite = checkBoxn;
        }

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
            // A tap reads the stored value, writes its opposite, and restarts or stops the scan
            // line to match. For example, stored true becomes false and Roll is called.
            if (loadSave.LoadStopScanline())
            {
                checkBox.sprite = checkBoxn;
                loadSave.SaveStopScanline(false);
                scanLine.Roll();
            }
            else
            {
                checkBox.sprite = checkBoxs;
                loadSave.SaveStopScanline(true);
                scanLine.Stop();
            }
        }
    }
}
