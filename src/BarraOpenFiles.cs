using UnityEngine;

//Marca o app de arquivos como aberto: no próximo toque no ícone as janelas antigas são fechadas antes
public class BarraOpenFiles : MonoBehaviour
{
    public bool Ativar;
    public bool Desativar;

    void Update()
    {
        if (Ativar)
        {
            Ativar = false;
            Desativar = true;
        }
    }
}
