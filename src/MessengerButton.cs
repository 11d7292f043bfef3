using UnityEngine;
using UnityEngine.UI;
//Um contato na lista do messenger: abre o chat dele
public class MessengerButton : MonoBehaviour
{
    public Messenger_Master.Usuarios quem;
    public Messenger_Master messengerMaster;
    public GameObject chat;      //a raiz do chat (a história dele)
    public GameObject tela;      //o que se vê do chat: ligado só com ele aberto
    public GameObject lista;     //a lista de onde o chat é aberto
    public GameObject voltar;    //o botão de voltar para a lista (ChatClose)
    public Text nome;
    public Image online;
    public Sprite on, off;

    public void OnMouseUpAsButton()
    {
        if (!chat.activeSelf)
        {
            messengerMaster.Ativarusuario(quem, true, false);
        }
        tela.SetActive(true);
        lista.SetActive(false);
        voltar.SetActive(true);
        messengerMaster.usuario = quem;
    }

    //Esconde o chat e volta para a lista
    public void Fechar()
    {
        tela.SetActive(false);
        lista.SetActive(true);
        voltar.SetActive(false);
    }
}
