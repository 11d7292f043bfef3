using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//O visualizador de imagens e textos do app de arquivos
public class Visualizador : MonoBehaviour
{
    public Image imagem;
    public Text texto;
    //As imagens dos arquivos, achadas pelo nome
    public List<Sprite> imagens = new List<Sprite>();

    public void Mostrar(string nome)
    {
        imagem.sprite = imagens.Find(s => s.name == nome);
        imagem.gameObject.SetActive(true);
        texto.gameObject.SetActive(false);
    }

    public void MostrarTexto(string conteudo)
    {
        texto.text = conteudo;
        texto.gameObject.SetActive(true);
        imagem.gameObject.SetActive(false);
    }
}
