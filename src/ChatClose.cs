using UnityEngine;
//Fecha o chat aberto e volta para a lista de contatos
public class ChatClose : MonoBehaviour
{
    public Messenger_Master messengerMaster;

    public void OnMouseUpAsButton()
    {
        messengerMaster.contatos[(int)messengerMaster.usuario].Fechar();
        messengerMaster.usuario = Messenger_Master.Usuarios.None;
    }
}
