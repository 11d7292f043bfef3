/*
 * Plays one contact's scripted chat as a chain of coroutines. ChamarFala reads a node, sends its
 * lines through EnviarFala and Mostrar into the contact's cell list, then starts itself again with
 * the key the node ends with. Two-key nodes post a choice and wait on keepUp. EnviarOpcao sets
 * keepUp at once when path already holds the answer; after a live pick, EnviarSuaEscolha starts
 * Tempo0, which sets it. Each enable replays from the first key: lines up to the saved point
 * appear at once, later ones are typed with the writing indicator, and path and progressSpeak are
 * saved after each new line or choice.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

//A história de um contato: manda as falas, as opções e guarda o caminho escolhido.
//Cada contato (Rory, Maddison, ...) é esta classe com o seu prefixo de chaves, o seu controlador de células e o seu começo.
//Nós de evento: "evento,chave," guarda o evento da história (Messenger_Master.Evento) e espera a chave que outro
//contato entrega (Messenger_Master.MandarMensagem); "FIM,," termina.
public abstract class Hystory_Controller : MonoBehaviour
{
    /// <summary>
    /// One entry per choice in order of play: 0 or 1 for the option taken, -1 while not yet chosen;
    /// a story can hold at most 50 choices.
    /// </summary>
    public int[] path = new int[50];
    /// <summary>
    /// Index in path of the next choice; reset to 0 on each replay and advanced as saved or new
    /// choices are passed.
    /// </summary>
    public int progressSave;
    /// <summary>
    /// Count of lines typed since the last choice; saved, and set back to 0 by a new choice.
    /// </summary>
    public int progressSpeak;
    /// <summary>
    /// Releases CheckBool so the conversation goes on after a choice; CheckBool clears it again.
    /// </summary>
    public bool keepUp;
    public bool isWriting;

    [Header("referencias")]
    public Messenger_Master messengerMaster;
    public GameObject[] prisma;
    public Text text;               //mede quantas linhas cada fala ocupa
    public GameObject padrasto;     //o scroller das células

    private int repetir;            //falas já mostradas depois da última escolha: aparecem de uma vez
    private string[] escolhaFinal;
    /// <summary>
    /// MinValue lets the first typed line skip the 0.7 s gap check in EnviarFala.
    /// </summary>
    private DateTime quandoMandouMensagem = DateTime.MinValue;
    /// <summary>
    /// With the next two fields, remembers the fading cell so FixarUltima can swap it for a plain
    /// cell with the same text and line count.
    /// </summary>
    private bool precisodeletarultimo;
    private string precisaDeletarOUltimo;
    private int qualPrecisaSerDeletado;

    //o que muda de um contato para outro
    protected abstract string prefixo { get; }
    protected abstract Messenger_Master.Usuarios eu { get; }
    protected abstract SmallList<Data> dados { get; }
    protected abstract EnhancedScroller scroller { get; }
    /// <summary>
    /// Hands both options' line arrays to this contact's cell controller.
    /// </summary>
    protected abstract void Opcoes(string[] escolheu0, string[] escolheu1);

    void OnEnable()
    {
        StartCoroutine(Starting());
    }

    IEnumerator Starting()
    {
        //as células só existem depois do Start do controlador de células
        while (dados == null)
        {
            yield return null;
        }
        // Choices are walked again from the first one, each answered from path.
        progressSave = 0;
        precisodeletarultimo = false;   //refeita (troca de língua): a última fala esmaecendo não é mais desta conversa
        Load();
        // Every story starts at key 01 of its prefix.
        StartCoroutine(ChamarFala(prefixo + "01"));
    }

    void Load()
    {
        if (PlayerPrefs.HasKey(prefixo + "path"))
        {
            path = PlayerPrefsX.GetIntArray(prefixo + "path");
        }
        else
        {
            // -1 in every slot: no choice made yet.
            path.Fill(-1);
        }
        // A missing key reads as 0, so a new game types from the first line.
        progressSpeak = PlayerPrefs.GetInt(prefixo + "progressSpeak");
        // Lines already typed after the last saved choice are shown again without typing.
        repetir = progressSpeak;
    }

    void Save()
    {
        PlayerPrefsX.SetIntArray(prefixo + "path", path);
        PlayerPrefs.SetInt(prefixo + "progressSpeak", progressSpeak);
        // Writes to disk now rather than only when the application quits.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Keys that already carry the prefix pass unchanged; a one-character key is padded, e.g. "5"
    /// -&gt; "Ror_05" for Rory, while "12" -&gt; "Ror_12".
    /// </summary>
    string Chave(string key)
    {
        if (key.StartsWith(prefixo))
        {
            return key;
        }
        if (key.Length == 1)
        {
            key = "0" + key;
        }
        return prefixo + key;
    }

    string[] Fala(string key)
    {
        // The last entry of each array is the next key, not a line to show; a key absent from the
        // dictionary throws.
        return LC.ling == LC.Linguas.pt ? LC.Pt[key] : LC.En[key];
    }

    public IEnumerator ChamarFala(string key)
    {
        // All whitespace goes, so "evento, chave," splits into three nodes, the third empty.
        key = Regex.Replace(key, @"\s+", string.Empty);
        print(key + " <-- " + prefixo);
        string[] nodes = key.Split(',');

        // One node: a run of lines ending in the next key.
        if (nodes.Length == 1)
        {
            string[] fala = Fala(Chave(key));
            yield return StartCoroutine(EnviarFala(fala));
            // A fresh coroutine continues the chain and this one ends.
            StartCoroutine(ChamarFala(fala[fala.Length - 1]));
        }
        else if (nodes.Length == 2)
        {
            // Two nodes: entry 0 of each option array is the text offered, entry 1 the key
            // followed after it is picked.
            EnviarOpcao(Fala(Chave(nodes[0])), Fala(Chave(nodes[1])));
            // Returns once keepUp is set, at once for a saved choice or after Tempo0 for a new
            // one.
            yield return StartCoroutine(CheckBool());
            StartCoroutine(ChamarFala(escolhaFinal[1]));
        }
        else
        {
            // Three or more nodes: an event node such as "evento,chave," or "FIM,,"; no line
            // follows here, so the indicator stops.
            Escrevendo(false);
            Messenger_Master.IntraEventos evento;
            if (Enum.TryParse(nodes[0], out evento))
            {
                // The event fires only when Load_Save.LoadEventos returns false for it.
                if (!Load_Save.LoadEventos(evento))
                {
                    messengerMaster.Evento(evento);
                }
            }
            else if (nodes[0] != "FIM" && nodes[0] != string.Empty)
            {
                print("alguma coisa deu errada no node " + key);
            }

            // An empty key, as in "FIM,,", ends the chain; otherwise this waits until
            // messengerMaster reports that key received by this contact.
            if (nodes[1] != string.Empty)
            {
                while (!messengerMaster.Recebeu(eu, nodes[1]))
                {
                    yield return null;
                }
                StartCoroutine(ChamarFala(nodes[1]));
            }
        }
    }

    //Cada fala: as já ditas aparecem de uma vez; as novas com o sinal de digitando, o aviso e 0,7 s entre uma e outra
    IEnumerator EnviarFala(string[] fala)
    {
        for (int i = 0; i < fala.Length - 1; i++)
        {
            // A line is typed only past the saved point: no stored choice at progressSave and no
            // replayed lines left.
            bool digitar = path[progressSave] == -1 && repetir == 0;
            // Replaying after the last choice, each of the progressSpeak lines counts repetir down
            // and appears at once.
            if (path[progressSave] == -1 && repetir > 0)
            {
                repetir--;
            }
            if (digitar)
            {
                yield return Tempo.S1;
                Escrevendo(true);
                // Typing time grows with length: 50 characters keep the indicator on for 50 * 0.06
                // + 0.2 = 3.2 s.
                yield return new WaitForSeconds(fala[i].Length * 0.06f + 0.2f);
                Escrevendo(false);
                yield return Tempo.M20;
                messengerMaster.MandarAvisoNovaMensagem(eu, false);
                // Keeps more than 0.7 s between this line and the last faded one, timed from
                // quandoMandouMensagem.
                while (DateTime.Now.Subtract(quandoMandouMensagem).TotalSeconds <= 0.7f)
                {
                    yield return Tempo.M10;
                }
            }
            Mostrar(fala[i], digitar);
            if (digitar)
            {
                // Only typed lines are counted, so a reload replays exactly these without typing.
                progressSpeak++;
                Save();
            }
        }
        // The pause before the next node happens only where the story is live, not while replaying
        // saved choices.
        if (path[progressSave] == -1)
        {
            yield return Tempo.S1M2;
        }
    }

    //A célula pelo número de linhas da fala; a nova aparece esmaecendo até a próxima chegar
    void Mostrar(string fala, bool fade)
    {
        // Fixes the previous fading line first, so at most one cell fades at a time.
        FixarUltima();
        text.text = fala;
        Canvas.ForceUpdateCanvases();
        // The Text is filled and the canvas forced to lay it out so its line count is current;
        // zero lines still gets a one-line cell.
        int linhas = Math.Max(text.cachedTextGenerator.lineCount, 1);
        if (fade)
        {
            // Starts the 0.7 s gap that EnviarFala waits on.
            quandoMandouMensagem = DateTime.Now;
            precisodeletarultimo = true;
            precisaDeletarOUltimo = fala;
            qualPrecisaSerDeletado = linhas;
            dados.Add(CelulaFade(linhas, fala));
        }
        else
        {
            dados.Add(Celula(linhas, fala));
        }
        MostrarUltimo();
    }

    void FixarUltima()
    {
        if (precisodeletarultimo)
        {
            // Relies on the fading cell still being last; Mostrar and EnviarOpcao call this before
            // adding any cell.
            dados.RemoveAt(dados.Count - 1);
            dados.Add(Celula(qualPrecisaSerDeletado, precisaDeletarOUltimo));
            precisodeletarultimo = false;
        }
    }

    static Data Celula(int linhas, string fala)
    {
        // Line counts 1 to 9 get their own cell type and 10 or more share MessageData10; e.g. 3
        // lines -> MessageData3.
        switch (linhas)
        {
        case 1: return new MessageData1 { falar = fala, ffade = false };
        case 2: return new MessageData2 { fala = fala };
        case 3: return new MessageData3 { fala = fala };
        case 4: return new MessageData4 { fala = fala };
        case 5: return new MessageData5 { fala = fala };
        case 6: return new MessageData6 { fala = fala };
        case 7: return new MessageData7 { fala = fala };
        case 8: return new MessageData8 { fala = fala };
        case 9: return new MessageData9 { fala = fala };
        default: return new MessageData10 { fala = fala };
        }
    }

    static Data CelulaFade(int linhas, string fala)
    {
        // Same line-count mapping as Celula, with the fading cell types.
        switch (linhas)
        {
        case 1: return new FadeMessageData1 { falar = fala };
        case 2: return new FadeMessageData2 { falar = fala };
        case 3: return new FadeMessageData3 { falar = fala };
        case 4: return new FadeMessageData4 { falar = fala };
        case 5: return new FadeMessageData5 { falar = fala };
        case 6: return new FadeMessageData6 { falar = fala };
        case 7: return new FadeMessageData7 { falar = fala };
        case 8: return new FadeMessageData8 { falar = fala };
        case 9: return new FadeMessageData9 { falar = fala };
        default: return new FadeMessageData10 { falar = fala };
        }
    }

    public void Escrevendo(bool writing)
    {
        isWriting = writing;
        // The indicator animates only while this contact's chat is the one open.
        if (messengerMaster.usuario == eu)
        {
            if (isWriting)
            {
                // Started by name so the StopCoroutine by name below can stop it.
                StartCoroutine("Escrever");
            }
            else
            {
                StopCoroutine("Escrever");
                prisma[0].SetActive(false);
                prisma[1].SetActive(false);
                prisma[2].SetActive(false);
            }
        }
    }

    protected IEnumerator Escrever()
    {
        // Runs until stopped, in four Tempo.M40 steps: middle on, outer two on, middle off, outer
        // two off.
        while (true)
        {
            prisma[1].SetActive(true);
            yield return Tempo.M40;
            prisma[0].SetActive(true);
            prisma[2].SetActive(true);
            yield return Tempo.M40;
            prisma[1].SetActive(false);
            yield return Tempo.M40;
            prisma[0].SetActive(false);
            prisma[2].SetActive(false);
            yield return Tempo.M40;
        }
    }

    //As duas opções; já escolhidas antes (caminho salvo), a escolha aparece de uma vez
    void EnviarOpcao(string[] t0, string[] t1)
    {
        FixarUltima();
        Escrevendo(false);
        dados.Add(new OptionData { opcao1 = t0[0], opcao2 = t1[0] });
        Opcoes(t0, t1);
        // A saved choice is replayed without waiting: the option cell becomes the chosen answer
        // and keepUp lets CheckBool pass.
        if (path[progressSave] != -1)
        {
            escolhaFinal = path[progressSave] == 0 ? t0 : t1;
            dados.RemoveAt(dados.Count - 1);
            dados.Add(new FinalOptionData { suaEscolha = escolhaFinal[0] });
            progressSave++;
            keepUp = true;
        }
        MostrarUltimo();
    }

    public void EnviarSuaEscolha(string[] escolha, int nescolha)
    {
        // Stores the pick, 0 or 1, and resets the typed-line count for the part after it before
        // saving.
        path[progressSave] = nescolha;
        progressSave++;
        progressSpeak = 0;
        Save();
        // Replaces the option cell, still the last one, with the chosen answer.
        dados.RemoveAt(dados.Count - 1);
        dados.Add(new FinalOptionData { suaEscolha = escolha[0] });
        MostrarUltimo();
        escolhaFinal = escolha;
        // The next node starts 1.6 to 2.4 s later, when Tempo0 sets keepUp.
        StartCoroutine(Tempo0());
    }

    IEnumerator Tempo0()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(1.6f, 2.4f));
        keepUp = true;
    }

    IEnumerator CheckBool()
    {
        // If keepUp is already set, this returns without waiting a frame.
        while (!keepUp)
        {
            yield return null;
        }
        keepUp = false;
    }

    void MostrarUltimo()
    {
        // Reloads the scroller and scrolls to the newest cell in 0.3 s.
        scroller.ReloadData(1f, true);
        scroller.JumpToDataIndex(dados.Count - 1, 1f, 1f, true, EnhancedScroller.TweenType.linear, 0.3f);
    }
}
