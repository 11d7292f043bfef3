using System.Collections;
using UnityEngine;

//Abre as janelas do menu: fecha as outras, mostra a barra de carregamento e abre a janela (que esconde os ícones: CagarNoPau)
public class BarraOpenAll : MonoBehaviour
{
    public OpenMessenger OP;
    public RectTransform barra;
    public float largura = 300;

    //valor: a janela é aberta por cima de outra, que cuida de se fechar
    public void Carregar(GameObject janela, SelectSquareAll.Tipo tipo, bool valor)
    {
        if (!valor)
        {
            OP.Checagem();
        }
        StartCoroutine(Barrinha(janela, true));
    }

    //Enche a barra em dez passos e deixa a janela ativa (valor) ou não
    public IEnumerator Barrinha(GameObject janela, bool valor, float tempo = 0.1f, bool a = false, bool b = false)
    {
        barra.gameObject.SetActive(true);
        for (int i = 1; i <= 10; i++)
        {
            barra.sizeDelta = new Vector2(largura * i / 10, barra.sizeDelta.y);
            yield return new WaitForSeconds(tempo / 10);
        }
        barra.gameObject.SetActive(false);
        janela.SetActive(valor);
    }
}
