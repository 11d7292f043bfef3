/*
 * Shows sprite b1 at rest and b2 while pressed, and on a completed click asks MPlayer_Master to
 * restart its clip from the beginning through Back.
 */
using UnityEngine.UI;
using UnityEngine;

public class MPlayer_Back : MonoBehaviour
{

    public MPlayer_Master MMP;
    public Sprite b1;
    public Sprite b2;
    public Image x;
    public Effects eff;

    private void Start()
    {
        x = GetComponent<Image>();
        x.sprite = b1;
    }

    public void OnMouseDown()
    {
        x.sprite = b2;
        eff.ClickDown();

      
    }

    public void OnMouseUpAsButton()
    {
        x.sprite = b1;
        MMP.Back();
        eff.ClickUp();
   
    }

    /// <summary>
    /// Runs on any release, so dragging off the button still restores b1.
    /// </summary>
    public void OnMouseUp()
    {
        x.sprite = b1;
    }
}
