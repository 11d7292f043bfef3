/*
 * Pressing shows Square and tints iTrash, and releasing undoes both. A full click sets BO.Ativar,
 * calls BO.Abrir with index i and hides Icones.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectSquareSettings : MonoBehaviour {
    
    public GameObject Square;
    public GameObject Chat;
    public GameObject Icones;
    public OpenMessenger OP;
    public BarraOpenSettings BO;
    public Image iTrash;
    public int i;
    public Color color = new Color(7.90f, 7.90f, 7.94f, 07.07f);
    public Color color2 = new Color(7.90f, 7.90f, 7.94f, 07.07f);

	public void OnMouseDown()
	{
        if (Square != null && iTrash != null) { Square.SetActive(true); iTrash.CrossFadeColor(color, 0.1f, false, true); }
        // BO.Desativar works as a one-shot request: the first press that sees it runs Resto and
        // then clears it.
        if (BO.Desativar) { Resto(); BO.Desativar = false; }
	}

    public void OnMouseUpAsButton()
	{
        BO.Ativar = true;
        BO.Abrir(i);
        Icones.SetActive(false);
	}

	public void OnMouseUp()
	{
        if (Square != null && iTrash != null) { Square.SetActive(false); iTrash.CrossFadeColor(color2, 0.1f, false, true); }
	}

    private void Resto()
    {
        if (Square != null) { Square.SetActive(false); }
        if (Chat != null) { }
        // Called even when Square or Chat is unassigned.
        OP.Checagem();
    }

}
