using UnityEngine;

//O centro do messenger: os contatos, quem está online, o chat aberto, os avisos e as mensagens entre os contatos
public class Messenger_Master : MonoBehaviour
{
    public enum Usuarios { None, Clarie, Rory, Tall, Mad, Hot, Foster, Cat, Police }

    public enum IntraEventos
    {
        RespondeuPrimeiraClarie, AcabouPrimairaParteRory, ClarieVoltouConexão, CairNet5s, ClarieTempoFinalB, RoryFinal1,
        ClarieFinal1, Chamar181Ror, fimMad, LigouErgencia, TallQueroContinuar, SenhaRecebida
    }

    public Usuarios usuario;
    public Usuarios donoDaNot;
    public bool ocupado;
    public string escolhaClarie;

    public void MandarAvisoNovaMensagem(Usuarios quem, bool valor)
    {
    }

    public void MandarMensagem(Usuarios quem, string fala, string parte = "", bool a = false, bool b = false, string fala2 = "")
    {
    }

    public void On_Off(Usuarios quem, bool on, bool extra = true)
    {
    }

    public GameObject PassTime(bool valor = true)
    {
        return null;
    }

    public GameObject IntantBadConnection(bool valor)
    {
        return null;
    }

    public void BaixarFake(string arquivo, string nome)
    {
    }

    public bool ChecarUsuario(string senha)
    {
        return false;
    }

    public void Ativarusuario(Usuarios quem, bool a, bool b)
    {
    }

    public void TheEye()
    {
    }
}
