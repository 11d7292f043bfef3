using UnityEngine;

//O visualizador de imagens e textos do app de arquivos
public class Visualizador : MonoBehaviour
{
    public void Mostrar(string texto)
    {
    }

    public void MostrarTexto(string texto)
    {
    }
}
