using System.Collections;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
//O centro do messenger: os contatos, quem está online, o chat aberto, os avisos e as mensagens entre os contatos
public class Messenger_Master : MonoBehaviour
{
    /// <summary>
    /// Each value is an index into contatos, with None at 0, so loops start at 1. Saved keys use
    /// the names ("ativo_Rory"), so renaming a value loses its saved state.
    /// </summary>
    public enum Usuarios { None, Clarie, Rory, Tall, Mad, Hot, Foster, Cat, Police }
    /// <summary>
    /// Names are parsed from dialog nodes with Enum.TryParse and must match the dialog text
    /// exactly.
    /// </summary>
    public enum IntraEventos
    {
        RespondeuPrimeiraClarie, AcabouPrimairaParteRory, ClarieVoltouConexão, CairNet5s, ClarieTempoFinalB, RoryFinal1,
        ClarieFinal1, Chamar181Ror, fimMad, LigouErgencia, TallQueroContinuar, SenhaRecebida
    }
    public Usuarios usuario;
    public Usuarios donoDaNot;
    public bool ocupado;
    public string escolhaClarie;

    [Header("Contatos (índice = Usuarios)")]
    public MessengerButton[] contatos = new MessengerButton[9];
    public Hystory_Controller_Clarie clarie;

    [Header("Avisos")]
    public Fade aviso;
    public PassTime relogio;
    public GameObject conexao;   //o prefab do aviso de conexão ruim
    public Transform avisos;     //onde os avisos de conexão aparecem
    public DownloadingFile download;
    public GameObject olho;
    public Certeza certeza;      //a janela que pede o nome do usuário a adicionar

    //a Clarie parada no C63 ou no 78X, vista no quadro anterior (para saber se o Tall a encontrou parada)
    private string paradaAntes = "";
    private bool tallAntes;
    private bool clarieEsperaTall;

    void Start()
    {
        for (int i = 1; i < contatos.Length; i++)
        {
            MessengerButton c = contatos[i];
            // ativo is applied first and fora afterwards, so a contact taken out of the list stays
            // hidden.
            if (PlayerPrefsX.GetBool("ativo_" + (Usuarios)i))
            {
                c.gameObject.SetActive(true);
                c.chat.SetActive(true);
            }
            if (PlayerPrefsX.GetBool("fora_" + (Usuarios)i))
            {
                c.gameObject.SetActive(false);
            }
            if (PlayerPrefs.HasKey("on_" + (Usuarios)i))
            {
                // Without a saved value, the prefab's own dot stays.
                c.online.sprite = PlayerPrefsX.GetBool("on_" + (Usuarios)i) ? c.on : c.off;
            }
        }
        // Seeds the previous-frame values, so an event already saved at load is not taken as new.
        tallAntes = Load_Save.LoadEventos(IntraEventos.TallQueroContinuar);
        paradaAntes = ParadaDaClarie();
    }

    //O Tall só avisa a Clarie (MandarMensagem) 5 s depois de guardar o evento: aqui se vê se ela já esperava por ele
    void Update()
    {
        bool tall = Load_Save.LoadEventos(IntraEventos.TallQueroContinuar);
        // Acts only on the frame the event turns true.
        if (tall && !tallAntes)
        {
            // Saving the event makes ParadaDaClarie return "", so the value from the previous
            // frame is the one used.
            clarieEsperaTall = paradaAntes != "";
        }
        tallAntes = tall;
        paradaAntes = ParadaDaClarie();
    }

    //Onde a Clarie ficou esperando: no C63 (fimMad, LigouErgencia ou o Tall) ou no 78X (LigouErgencia ou o Tall)
    string ParadaDaClarie()
    {
        bool ligou = Load_Save.LoadEventos(IntraEventos.LigouErgencia);
        bool tall = Load_Save.LoadEventos(IntraEventos.TallQueroContinuar);
        // 78X is checked first and wins when both stops apply.
        if (Load_Save.LoadEventos(IntraEventos.Chamar181Ror) && !ligou && !tall)
        {
            return "78X";
        }
        if (Load_Save.LoadEventos(IntraEventos.ClarieFinal1) && !Load_Save.LoadEventos(IntraEventos.fimMad) && !ligou && !tall)
        {
            return "C63";
        }
        return "";
    }

    //Um contato guarda um evento da história: quem esperava por ele continua (uma vez só: o evento só é guardado uma vez)
    public void Evento(IntraEventos evento)
    {
        // Read before saving, because saving fimMad or LigouErgencia changes the stop.
        string parada = ParadaDaClarie();
        Load_Save.SaveEventos(evento, true);
        switch (evento)
        {
        case IntraEventos.AcabouPrimairaParteRory:
            if (!string.IsNullOrEmpty(escolhaClarie))
            {
                clarie.StartCoroutine(clarie.ChamarFala(escolhaClarie));
                // Used only once.
                escolhaClarie = string.Empty;
            }
            break;
        case IntraEventos.RoryFinal1:
            if (Load_Save.LoadEventos(IntraEventos.ClarieTempoFinalB))
            {
                clarie.StartCoroutine(clarie.ChamarFalaC("Cla_C02"));
            }
            break;
        case IntraEventos.fimMad:
        case IntraEventos.LigouErgencia:
            // fimMad resumes only C63, while LigouErgencia resumes either stop. Example: at C63
            // the key passed is "C63,,".
            if (parada == "C63" || (parada == "78X" && evento == IntraEventos.LigouErgencia))
            {
                clarie.StartCoroutine(clarie.ChamarFalaC(parada + ",,"));
            }
            break;
        }
    }

    //O aviso de nova mensagem de um contato cujo chat não está aberto; forcar: mesmo com outro aviso na tela
    public void MandarAvisoNovaMensagem(Usuarios quem, bool forcar)
    {
        // No notice for the chat that is open. While ocupado, only a forced notice shows.
        if (quem == usuario || (ocupado && !forcar))
        {
            return;
        }
        ocupado = true;
        donoDaNot = quem;
        aviso.Ttext.text = LC.NovaMensagem[(int)LC.ling, 0];
        aviso.Ttext2.text = LC.NovaMensagem[(int)LC.ling, 1] + contatos[(int)quem].nome.text;
        // Off and then on again, so the notice restarts even if it is already showing.
        aviso.gameObject.SetActive(false);
        aviso.gameObject.SetActive(true);
    }

    //Entrega uma fala a um contato. Para a Clarie: parte "", "B".."E" e só se ela estiver esperando por ela;
    //para os outros a fala fica guardada até a história deles chegar nela. on: o contato fica online;
    //avisar: mostra logo o aviso; fala2: uma segunda fala entregue junto
    public void MandarMensagem(Usuarios quem, string fala, string parte = "", bool on = false, bool avisar = false, string fala2 = "")
    {
        if (quem == Usuarios.Clarie)
        {
            // Clarie continues only if she was waiting for the Tall, and that wait is used up
            // once. For other contacts parte is ignored.
            if (!clarieEsperaTall)
            {
                return;
            }
            clarieEsperaTall = false;
            switch (parte)
            {
            case "B": clarie.StartCoroutine(clarie.ChamarFalaB(fala)); break;
            case "C": clarie.StartCoroutine(clarie.ChamarFalaC(fala)); break;
            case "D": clarie.StartCoroutine(clarie.ChamarFalaD(fala)); break;
            case "E": clarie.StartCoroutine(clarie.ChamarFalaE(fala)); break;
            default: clarie.StartCoroutine(clarie.ChamarFala(fala)); break;
            }
        }
        else
        {
            Guardar(quem, fala);
            if (fala2 != string.Empty)
            {
                Guardar(quem, fala2);
            }
        }
        if (on)
        {
            On_Off(quem, true);
        }
        if (avisar)
        {
            MandarAvisoNovaMensagem(quem, true);
        }
    }

    void Guardar(Usuarios quem, string fala)
    {
        // Each line is kept once.
        if (!Recebeu(quem, fala))
        {
            // Stored as "key;key;" in one string per contact.
            PlayerPrefs.SetString("falas_" + quem, PlayerPrefs.GetString("falas_" + quem) + fala + ";");
            PlayerPrefs.Save();
        }
    }

    //Se a fala já foi entregue ao contato
    public bool Recebeu(Usuarios quem, string fala)
    {
        // The leading ";" lets the first entry match, and ";"+fala+";" rejects partial names.
        // Example: stored "Ror_120;" does not contain ";Ror_12;". So a fala must not contain ';'.
        return (";" + PlayerPrefs.GetString("falas_" + quem)).Contains(";" + fala + ";");
    }

    //Online ou não (a bolinha na lista), guardado; naLista = false: o contato sai da lista
    public void On_Off(Usuarios quem, bool on, bool naLista = true)
    {
        MessengerButton c = contatos[(int)quem];
        c.online.sprite = on ? c.on : c.off;
        PlayerPrefsX.SetBool("on_" + quem, on);
        if (!naLista)
        {
            c.gameObject.SetActive(false);
            // Saved, so Start hides the contact even though it is active.
            PlayerPrefsX.SetBool("fora_" + quem, true);
        }
        PlayerPrefs.Save();
    }

    //O relógio de "algum tempo depois"; valor: com o texto
    public GameObject PassTime(bool valor = true)
    {
        relogio.text.text = valor ? LC.PassTime[(int)LC.ling, 0] : string.Empty;
        relogio.gameObject.SetActive(false);
        relogio.gameObject.SetActive(true);
        return relogio.gameObject;
    }

    //Cria o aviso de conexão ruim; especial: com a contagem para reconectar
    public GameObject IntantBadConnection(bool especial)
    {
        GameObject canvas = Instantiate(conexao);
        canvas.transform.SetParent(avisos, false);
        // SetParent with false keeps the prefab's local layout.
        canvas.GetComponent<Connection_Prefab>().especial = especial;
        canvas.SetActive(true);
        return canvas;
    }

    //A janela de download de um arquivo que um contato mandou
    public void BaixarFake(string arquivo, string nome)
    {
        download.pessoa = nome;
        download.gameObject.SetActive(false);
        download.gameObject.SetActive(true);
        download.titulo.text = LC.BaixandoFake[(int)LC.ling, 1] + ": " + arquivo;
    }

    //O botão de adicionar usuário: a janela pede o nome (ChecarUsuario ou um código)
    public void AdicionarUsuario()
    {
        certeza.gameObject.SetActive(true);
        certeza.MostrarAviso(LC.Messenger_Usuario[(int)LC.ling, 4], false, false, false, true, false);
    }

    //Adicionar usuário: HOTLINE e CATWHISPER entram a qualquer hora; qualquer outro nome é recusado
    public bool ChecarUsuario(string senha)
    {
        Usuarios quem;
        switch (senha)
        {
        // Exact, case-sensitive match.
        case "HOTLINE": quem = Usuarios.Hot; break;
        case "CATWHISPER": quem = Usuarios.Cat; break;
        default: return false;
        }
        Ativarusuario(quem, true, false);
        return true;
    }

    //O contato entra na lista e a conversa dele começa (guardado); on: online; avisar: mostra o aviso de novo chat,
    //só quando ele entra pela primeira vez (a história que o ativa é refeita a cada início)
    public void Ativarusuario(Usuarios quem, bool on, bool avisar)
    {
        MessengerButton c = contatos[(int)quem];
        // Read before ativo is saved below, so only the first activation shows the notice.
        avisar = avisar && !PlayerPrefsX.GetBool("ativo_" + quem);
        c.gameObject.SetActive(true);
        c.chat.SetActive(true);
        PlayerPrefsX.SetBool("ativo_" + quem, true);
        On_Off(quem, on);
        if (avisar)
        {
            MandarAvisoNovaMensagem(quem, true);
        }
    }

    //Troca de língua (o botão da língua): a Clarie e o Tall guardam onde estão (SalvarParaTrocarLinguagem), e cada chat
    //começa de novo como num início, as células do zero (LoadData) e a história refeita do que foi guardado, na língua nova
    public void RefazerConversas()
    {
        // Their positions are saved before the chats restart.
        clarie.SalvarParaTrocarLinguagem();
        contatos[(int)Usuarios.Tall].chat.GetComponent<Hystory_Controller_TallStranger>().SalvarParaTrocarLinguagem();
        for (int i = 1; i < contatos.Length; i++)
        {
            GameObject chat = contatos[i].chat;
            if (chat.activeSelf)
            {
                // Only chats already active are rebuilt.
                chat.SendMessage("LoadData");
                chat.GetComponentInChildren<EnhancedScroller>(true).ReloadData();
                // Off and on again runs OnEnable, which restarts each story from its saved state.
                chat.SetActive(false);
                chat.SetActive(true);
            }
        }
    }

    //O olho aparece por um instante
    public void TheEye()
    {
        StartCoroutine(Olho());
    }

    IEnumerator Olho()
    {
        olho.SetActive(true);
        yield return Tempo.S2M5;
        olho.SetActive(false);
    }
}
