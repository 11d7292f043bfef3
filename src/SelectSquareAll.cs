/*
 * Icon that opens a window chosen in the Inspector: a press shows Square and fades icone to color,
 * a release hides Square and fades to color2, and a completed click passes janela and qualJanela
 * to BOA.Carregar.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectSquareAll : MonoBehaviour {

    [Header("O que deseja abrir")]
    public Tipo qualJanela;
    public enum Tipo
    {
        Messenger, Music, Files, Settings, Trash, Loopanic, Emergency, Exit
    }


    [Header("Elementos básicos")]
    public GameObject Square;
    public Image icone;
    public GameObject janela;

    [Header("Referencias")]
    public BarraOpenAll BOA;
    public Text text;
    public Color color = new Color(7.9f, 7.9f, 7.94f, 7.07f);
    public Color color2 = new Color(7.9f, 7.9f, 7.94f, 7.07f);

    /// <summary>
    /// Unlike the other icons, Square and icone are used without null checks, so both must be
    /// assigned.
    /// </summary>
    public void OnMouseDown()
    {
        Square.SetActive(true);
        icone.CrossFadeColor(color, 0.1f, false, true);
    }

    public void OnMouseUpAsButton()
    {
        BOA.Carregar(janela, qualJanela, false);
    }

    public void OnMouseUp()
    {
        Square.SetActive(false);
        icone.CrossFadeColor(color2, 0.1f, false, true);
    }

}
