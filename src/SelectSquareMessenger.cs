/*
 * Gives press feedback: pressing shows Square and fades icone to color over 0.1 seconds, and
 * releasing hides Square and fades icone to color2.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectSquareMessenger : MonoBehaviour {
    
    public GameObject Square;
    public GameObject Chat;
    public BarraOpenAll BOA;
    public Image icone;
    public Color color = new Color(7.90f, 7.90f, 7.94f, 07.07f);
    public Color color2 = new Color(7.90f, 7.90f, 7.94f, 07.07f);

	public void OnMouseDown()
	{
        // Square and icone must both be assigned, or press and release do nothing.
        if (Square != null && icone != null) { Square.SetActive(true); icone.CrossFadeColor(color, 0.1f, false, true); }
	}

    public void OnMouseUpAsButton()
    {
	}

    public void OnMouseUp()
	{
        if (Square != null && icone != null) { Square.SetActive(false); icone.CrossFadeColor(color2, 0.1f, false, true); }
    }

}
