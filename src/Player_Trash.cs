/*
 * Toggle for MusicPlayer2.trash: while it is on, a click on a song row opens the removal prompt
 * instead of playing. S1 shows while trash is on and S2 while off; MusicPlayer2.Trash calls the
 * click handler after each prompt.
 */
using UnityEngine.UI;
using UnityEngine;

public class Player_Trash : MonoBehaviour {

    public MusicPlayer2 MP;
    public Sprite S1;
    public Sprite S2;
    public Image x;
    public Effects eff;

    private void Start()
    {
        x = GetComponent<Image>();
    }

    public void OnMouseDown()
    {
        x.sprite = S1;
        eff.ClickDown();

    }

    public void OnMouseUpAsButton()
    {
        // The sprite is set for the state after the flip below.
        if (MP.trash)
        {
            x.sprite = S2;
        }
        else
        {
            x.sprite = S1;
        }

        MP.trash = !MP.trash;
        eff.ClickUp();
    }


    public void OnMouseUp()
    {
        if (MP.trash)
        {
            x.sprite = S1;
        }
        else
        {
            x.sprite = S2;
        }
    }
}
