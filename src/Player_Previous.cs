/*
 * Previous-track button: shows S1 while pressed and S2 at rest, and on a completed click calls
 * MusicPlayer2.Previous, which wraps from the first clip to the last.
 */
using UnityEngine.UI;
using UnityEngine;

public class Player_Previous : MonoBehaviour {

    public MusicPlayer2 MP;
    public Sprite S2;
    public Sprite S1;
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
        x.sprite = S2;
        MP.Previous();
        eff.ClickUp();
    }


    public void OnMouseUp()
    {
        x.sprite = S2;
    }

 
}
