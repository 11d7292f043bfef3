/*
 * Play and pause button for the mini-player that reads its state from the sprite being shown:
 * pause sprites while audio plays, play sprites while it does not. A press shows the pressed
 * version, a completed click calls MPlayer_Master.Play and shows the opposite state, and a release
 * elsewhere, flagged by rolando, restores the unpressed look.
 */
using UnityEngine.UI;
using UnityEngine;

public class MPlayer_Play1 : MonoBehaviour {

    public MPlayer_Master MMP;
    public Sprite playNPress;
    public Sprite playSPress;
    public Sprite pauseNPress;
    public Sprite pauseSPress;
    public Image x;
    public Effects eff;
    private bool rolando = false;
    private void Start()
    {
        x = GetComponent<Image>();
        x.sprite = pauseNPress;
    }

    /// <summary>
    /// Reset each time the panel is shown, because PLayOut starts playback.
    /// </summary>
    private void OnEnable()
    {
        x.sprite = pauseNPress;
    }

    public void OnMouseDown()
    {
        if (x.sprite == pauseNPress)
            x.sprite = pauseSPress;
        else if (x.sprite == playNPress)
            x.sprite = playSPress;
        eff.ClickDown();
        rolando = true;
    }

    public void OnMouseUpAsButton()
    {
		print("1 = but");
        if (x.sprite != pauseSPress)
        {
            x.sprite = pauseNPress;
            MMP.Play();
        }

        else if (x.sprite == pauseSPress)
        {
            x.sprite = playNPress;
            MMP.Play();
        }
        eff.ClickUp();
        rolando = false;
    }
    public void OnMouseUp()
    {
		
        if (rolando)
        {
			print("1 = up");
            if (x.sprite == pauseSPress)
                x.sprite = pauseNPress;
            else if (x.sprite != pauseSPress)
                x.sprite = playNPress;
            eff.ClickUp();
        }
    }

}
