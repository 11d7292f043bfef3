using UnityEngine;

//Voltar: fecha o chat aberto; sem chat aberto, fecha as janelas (também o Loopanic, que o OpenMessenger não conhece) e os ícones voltam
public class BackButton : MonoBehaviour
{
    public Messenger_Master messengerMaster;
    public ChatClose chatClose;
    public OpenMessenger OP;
    public GameObject loopanic;
    public GameObject icones;

    public void Voltar()
    {
        if (messengerMaster.usuario != Messenger_Master.Usuarios.None)
        {
            chatClose.OnMouseUpAsButton();
        }
        else
        {
            OP.Checagem();
            loopanic.SetActive(false);
            icones.SetActive(true);
        }
    }
}
