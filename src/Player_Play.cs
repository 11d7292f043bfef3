/*
 * Play and pause button for MusicPlayer2 whose sprite follows MP.Tocando: paS2 while it is true
 * and PS2 while false, with paS1 or PS1 while pressed. A completed click calls Pause when Tocando
 * is set and Play otherwise.
 */
using UnityEngine.UI;
using UnityEngine;

public class Player_Play : MonoBehaviour {

    public MusicPlayer2 MP;
    public Sprite PS2;
    public Sprite PS1;
    public Sprite paS2;
    public Sprite paS1;
    public Image x;
    public Effects eff;

    private void Start()
    {
        x = GetComponent<Image>();
    }

    /// <summary>
    /// Called by MusicPlayer2 from JumpTo, Next and Previous, each of which starts a clip, so the
    /// button takes its playing look.
    /// </summary>
    public void Change()
    {
        x.sprite = paS2;
    }

    public void OnMouseDown()
    {
        if (MP.Tocando)
        {
            x.sprite = paS1;
        }

        else
        {
            x.sprite = PS1;
        }
        eff.ClickDown();
    }

    public void OnMouseUpAsButton()
    {
      

        if (MP.Tocando)
        {
            x.sprite = PS2;
            MP.Pause();
        }
        else
        {
            x.sprite = paS2;
            MP.Play();
        }
    }

    public void OnMouseUp()
    {
        if (MP.Tocando)
        {
            x.sprite = paS2;
        }
        else
        {
            x.sprite = PS2;
        }
        eff.ClickUp();

    }


}
