/*
 * Loop toggle for the mini-player: shows l2 while pressed, and on a completed click calls
 * MPlayer_Master.Loop, which flips its loop flag.
 */
using UnityEngine.UI;
using UnityEngine;

public class MPlayer_Loop : MonoBehaviour
{

    public MPlayer_Master MMP;
	public Sprite l1;
	public Sprite l2;
	public Image x;
    public Effects eff;

    private void Start()
	{
		x = GetComponent<Image>();
		x.sprite = l1;
	}

	public void OnMouseDown()
	{
		x.sprite = l2;
        eff.ClickDown();

    }

	public void OnMouseUpAsButton()
	{
		// Each branch picks the sprite for the state Loop is about to switch to, so l2 marks loop
		// on and l1 loop off, as OnMouseUp also shows.
		if (MMP.loop)
		{
			x.sprite = l1;
			MMP.Loop();
		}
		else
		{
			x.sprite = l2;
			MMP.Loop();
		}
        eff.ClickUp();

    }

	public void OnMouseUp()
	{
		if (MMP.loop)
		{
			x.sprite = l2;
		}
		else
		{
			x.sprite = l1;
		}
	}
}
