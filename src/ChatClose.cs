using UnityEngine;

//Fecha o chat aberto e volta para a lista de contatos
public class ChatClose : MonoBehaviour
{
    public void OnMouseUpAsButton()
    {
    }
}
