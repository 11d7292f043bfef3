/*
 * Clickable icon: a press shows Square and fades iTrash to color, a release hides Square and fades
 * to color2, and a completed click hides Icones. With testarLixo set, the click also shows lixinho
 * if assigned and calls trash.OnEnable directly. Start looks up OpenMessenger and BarraOpen on the
 * EventSystem object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectSquare : MonoBehaviour {

    public GameObject Square;
    public GameObject Chat;
    public GameObject Icones;
    public OpenMessenger OP;
    public BarraOpen BO;
    public Image iTrash;
    public Color color = new Color(7.9f, 7.9f, 7.94f, 7.07f);
    public Color color2 = new Color(0, 0, 0);

    [Header("TesteLixo")]
    public Trash trash;
    public bool testarLixo;
    public GameObject lixinho;

    void Start ()
    {
        OP = GameObject.Find("EventSystem").GetComponent<OpenMessenger>();
        BO = GameObject.Find("EventSystem").GetComponent<BarraOpen>();

    }

	public void OnMouseDown()
    {
        // Both must be assigned for the highlight; without them the icon still handles clicks but
        // shows none.
        if (Square != null && iTrash != null)
        {
            Square.SetActive(true);
            iTrash.CrossFadeColor(color, 0.1f, false, true);
        }   
    }
    
    public void OnMouseUpAsButton()
    {
        Icones.SetActive(false);

       if(testarLixo)
        {
            if(lixinho != null)
            {
                lixinho.SetActive(true);
            }
            trash.OnEnable();
        }
    }
    
    public void OnMouseUp()
    {
        if(Square != null && iTrash != null)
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
