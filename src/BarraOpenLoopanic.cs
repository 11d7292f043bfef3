using UnityEngine;

//Marca o Loopanic como aberto: no próximo toque no ícone as janelas antigas são fechadas antes
public class BarraOpenLoopanic : MonoBehaviour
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
