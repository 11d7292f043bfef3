using UnityEngine;

//A janela da lixeira: mostra os arquivos e as músicas apagados
public class Trash : MonoBehaviour
{
    public void OnEnable()
    {
    }
}
