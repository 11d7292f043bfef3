using UnityEngine;

//O botão da lixeira no app de arquivos: liga e desliga o modo de apagar
public class File_Trash : MonoBehaviour
{
    public void OnMouseUpAsButton()
    {
    }
}
