using UnityEngine;

//O "X" de uma janela: fecha a janela; com voltarMenu, volta direto para o menu (os ícones)
public class CloseMessage : MonoBehaviour
{
    public GameObject janela;
    public GameObject icones;
    public bool voltarMenu;

    public void OnMouseUpAsButton()
    {
        janela.SetActive(false);
        if (voltarMenu)
        {
            voltarMenu = false;
            icones.SetActive(true);
        }
    }
}
