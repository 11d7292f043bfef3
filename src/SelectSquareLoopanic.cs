/*
 * Icon for the Loopanic window: a press shows Square and fades iTrash to color, a release undoes
 * both, and a completed click sets BO.Ativar and hides Icones. A pending BO.Desativar is handled
 * on the press through Resto.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SelectSquareLoopanic : MonoBehaviour {

    public GameObject Square;
    public GameObject Chat;
    public GameObject Icones;
    public OpenMessenger OP;
    public BarraOpenLoopanic BO;
    public Image iTrash;
    public Color color = new Color(7.9f, 7.9f, 7.94f, 7.07f);
    public Color color2 = new Color(0, 0, 0);
    
    void OnEnable () {
  
    }

    IEnumerator Vsync()
    {
        yield return Tempo.M10;
    }

    public void OnMouseDown()
    {

        if (Square != null && iTrash != null)
        {
            Square.SetActive(true);
            iTrash.CrossFadeColor(color, 0.1f, false, true);
        }

        // Desativar is cleared once handled, so Resto runs once each time the flag is set.
        if (BO.Desativar)
        {
            Resto();
            BO.Desativar = false;
        }
    }

    public void OnMouseUpAsButton()
    {

        BO.Ativar = true;
        Icones.SetActive(false);

    }

    public void OnMouseUp()
    {
        if (Square != null && iTrash != null)
        {
            Square.SetActive(false);
            iTrash.CrossFadeColor(color2, 0.1f, false, true);
        }      
    }


    /// <summary>
    /// Hides Square if assigned, then calls OP.Checagem.
    /// </summary>
    void Resto()
    {
        if (Square != null)
        {
            Square.SetActive(false);
        }
        if (Chat != null)
        {

        }

        OP.Checagem();
    }

}
