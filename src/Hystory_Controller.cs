using UnityEngine;

//A história de um contato: manda as falas, as opções e guarda o caminho escolhido
public class Hystory_Controller : MonoBehaviour
{
    public void EnviarSuaEscolha(string[] escolha, int nescolha)
    {
    }
}
