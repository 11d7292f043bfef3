using UnityEngine;

//Um contato na lista do messenger: abre o chat dele
public class MessengerButton : MonoBehaviour
{
    public void OnMouseUpAsButton()
    {
    }
}
