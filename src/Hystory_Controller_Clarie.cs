/*
 * Drives one scripted chat conversation as a Unity component. It walks a graph of dialogue nodes
 * looked up by key in the LC language tables, adds message, option and choice cells to MCC._data,
 * and scrolls MCC.scroller to show them. ChamarFala and its B to E variants each walk one chapter
 * and move on by starting themselves again with the next key; EnviarFala, EnviarOpcao and
 * EnviarOneOpcao do the work and hand control back by setting keepUp, which CheckBool waits for
 * and clears. Progress is kept in PlayerPrefs: cla_path (the answer at each option index
 * progressSave, -1 for none), eventos_bool (one-shot effects indexed by Eventos), progressSpeak
 * and per-line deadlines. On every enable the conversation replays from Cla_01, and the saved
 * answers and flags let already-seen parts pass without waits or effects.
 */
using EnhancedUI;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Text.RegularExpressions;
using System.Linq;
using UnityEngine.SceneManagement;
using EnhancedUI.EnhancedScroller;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Holds the whole state of one chat, and the node graph is walked by coroutines started on this
/// MonoBehaviour. Many fields are shared between coroutines that run at the same time, most of all
/// i, k, keepUp, falaTemp and the pending-fade fields. A change to one method therefore usually
/// shifts the timing or the cell order seen by the others.
/// </summary>
public class Hystory_Controller_Clarie : MonoBehaviour {
    /// <summary>
    /// Answer log indexed by progressSave. -1 means the option at that index is unanswered.
    /// EnviarOpcao replays 0 as the first array and any other value as the second. EnviarOpcao also
    /// reads progressSave + 1 when replaying, so progressSave must stay below 149. Saved under
    /// cla_path1 by both Save and PartialSave.
    /// </summary>
    public int[] cla_path = new int[150];
    /// <summary>
    /// One-shot flags indexed by the int value of an Eventos member; the highest value used is 44.
    /// When a flag is already set, a replayed node skips its wait or effect and goes straight to
    /// its next key. Only Save writes this array, so a flag set after the last Save is not stored
    /// until the next one.
    /// </summary>
    public bool[] eventos_bool = new bool[50];

    //referencias do script 
    public Text titulo;
    /// <summary>
    /// Owner of the cell list and the scroller. Every message, option and choice becomes an entry
    /// appended to MCC._data. Several methods replace an entry with RemoveAt(Count - 1) followed by
    /// Add, so they rely on the cell they mean to replace still being the last one.
    /// </summary>
    public Cla_MultipleCellsController MCC;
    public LC LC;
    public ScanLine Scan;
    /// <summary>
    /// Three objects that Escrever blinks and Escrevendo hides. Indexes 0 to 2 are used, so the
    /// array needs at least three elements.
    /// </summary>
    public GameObject[] prisma;

    private int abacate;

    //para fechar esse chat
    public CloseMessage CloseMessage;
    public Text text;
    public Text textTesteDeProgressSpeak;
    /// <summary>
    /// Count of live lines that still show instantly after a reload; EnviarFalaTempo2 counts it
    /// down by one per line. It is set from i when the app pauses, and Save writes the larger of k
    /// and this value. EnviarSuaEscolha resets it to 0.
    /// </summary>
    public int ling;
    public int progressSpeak;
    /// <summary>
    /// Index of the next option in cla_path. It advances in EnviarOpcao and EnviarOneOpcao while
    /// saved answers are replayed, and in EnviarSuaEscolha when the player answers. Starting resets
    /// it to 0 before the replay.
    /// </summary>
    public int progressSave;
    /// <summary>
    /// Handshake flag. A line node, a replayed option or the delay after a choice sets it to true
    /// when it finishes. CheckBool consumes it by setting it back to false, and that is how a
    /// chapter walk waits for the step it started.
    /// </summary>
    public bool keepUp;
    /// <summary>
    /// Time of the last pause or language save. CalcularTempoTotal measures each remaining line's
    /// deadline from this moment.
    /// </summary>
    public DateTime inicioFalaDisable;
    /// <summary>
    /// Deadline of the timed wait now running in EsperarTempoEspecial or CairConexão; MaxValue
    /// means no wait is running. The value is saved, so a wait cut off by closing the app keeps its
    /// old deadline when the replay reaches it again and does not start over.
    /// </summary>
    public DateTime objetivo = DateTime.MaxValue;
    /// <summary>
    /// Per-line deadlines for the current node, indexed like its line array. A deadline already in
    /// the past makes EnviarFalaTempo1 show that line as already sent; MaxValue means no deadline.
    /// The array has MAXTEMPO slots, so a node can hold at most that many lines before its next-key
    /// element.
    /// </summary>
    public DateTime[] objetivoFalaDisable = new DateTime[MAXTEMPO];
    /// <summary>
    /// Index of the line EnviarFalaTempo1 is sending. It is a field so that Save,
    /// SalvarParaTrocarLinguagem and OnApplicationPause can read how far the current node got.
    /// </summary>
    public int i;
    /// <summary>
    /// Line array of the node looked up most recently. Its last element names the next node, and
    /// CalcularTempoTotal reads line lengths from it.
    /// </summary>
    public string[] falaTemp;
    /// <summary>
    /// Index of the last element of the current line array. That element is the next-key pointer
    /// and is never sent as a line.
    /// </summary>
    private int sizeA;
    private bool salvo = false;
    /// <summary>
    /// Size of objetivoFalaDisable, and the number of deadlines stored under the keys
    /// cla_objetivoFalaDisable0 and upward.
    /// </summary>
    static int MAXTEMPO = 35;

    [Header("referencias")]
    public Messenger_Master messengerMaster;

    [Header("para fechar esse chat")]
    public GameObject xisinho;
    public BackButton backButton;
    public BarraOpenAll BOA;
    /// <summary>
    /// Time the last fade cell was added. EnviarFalaTempo2 waits until at least 0.7 s have passed
    /// since then before it shows the next line; MinValue means there is no wait.
    /// </summary>
    private DateTime quandoMandouMensagem = DateTime.MinValue;
    private DateTime tempoDoFade;
    private DateTime agora;
    /// <summary>
    /// Together with the two fields below, describes the fade cell at the end of MCC._data: whether
    /// one is pending, its text, and its rendered line count from 1 to 10. The line count picks the
    /// MessageData type that replaces the fade cell.
    /// </summary>
    private bool precisodeletarultimo = false;
    private string precisaDeletarOUltimo;
    private int qualPrecisaSerDeletado;
    /// <summary>
    /// Set after EnviarFalaTempo2 has swapped a fade cell it found through padrasto's children, so
    /// that swap happens only once per run of lines. EnviarOpcao and EnviarOneOpcao clear it.
    /// </summary>
    private bool jadeu = false;
    /// <summary>
    /// Array of the option chosen or replayed. Element 1 holds the next node's key, which the
    /// chapter walks read after CheckBool returns.
    /// </summary>
    private string[] escolhaFinal;
    /// <summary>
    /// Count of live lines sent since the last choice. EnviarSuaEscolha and Starting reset it to 0,
    /// and Save uses it as the lower bound for progressSpeak.
    /// </summary>
    private int k;
    [Header("Referencias especiais")]
    public Certeza certeza;
    public MusicPlayer2 mp2;
    /// <summary>
    /// Image whose sprite CairConexão swaps. The same object must carry a ClicaNet component, which
    /// CairConexão starts and stops around a drop.
    /// </summary>
    public Image internet;
    public Sprite conectado, desconectado, xdesconectado;
    public GameObject CaiuNet;
    public GameObject CanvasPai;
    public GameObject passTime;

    /// <summary>
    /// Its PodePularTempo decides whether a wait of 60 s or more is replaced at once by
    /// messengerMaster.PassTime(false). It is also checked every frame during a wait.
    /// </summary>
    public Set_TimeSkip timeSkip;

    //padrasto do objeto que recebe a fala
    public GameObject padrasto;

    //corujinha
    public CutScene CUT;

    private MessageData2 ultimaMensagem2;
    /// <summary>
    /// Used only by MostrarUltimo to tell its first especial call apart from later ones; after that
    /// first call it stays at 1.
    /// </summary>
    private int temp;
    /// <summary>
    /// Route markers that result nodes set and later nodes read to pick a branch. They are not
    /// saved, because the replay from Cla_01 walks the same nodes again and sets them again.
    /// </summary>
    private bool passei25;
    private bool passei26;
    private bool passei72;
    private bool buguei60;
    private bool buguei61;
    private bool passei89;
    private bool passei96;
    private bool passei101;
    private bool passei109;
    private bool passei103;
    private bool passei109B;
    private bool passei114B;
    private bool passei131B;
    private bool passei97B;
    private bool passei49C;

    /// <summary>
    /// Sender name passed to BaixarFake when a fake download is shown.
    /// </summary>
    private string nome = "Clarie";
    /// <summary>
    /// This chat's user. Escrevendo animates only when messengerMaster.usuario equals it, and
    /// On_Off takes it to switch this chat on or off.
    /// </summary>
    private Messenger_Master.Usuarios eu = Messenger_Master.Usuarios.Clarie;

    /// <summary>
    /// Each member's int value is both an index into eventos_bool and the base id of a
    /// notification: EsperarTempoEspecial adds 900 to it and CairConexão adds 450. Values are
    /// implicit, so inserting or reordering members would shift the meaning of flags already stored
    /// in cla_eventos_bool1; appending keeps them aligned.
    /// </summary>
    public enum Eventos {
        Tempo_96, //0 (Tempo de espera para eu mostrar a Opção 96x) OK
        Tempo_112, //1 (Tempo de espera para eu mostrar a Opção 112x) OK
        Tempo_120, //2 (Tempo de espera para eu mostrar a Opção 120Y) OK
        TempoLeve_102, //3 (Tempo de espera para eu mostrar a Opção 102x) OK
        TempoLeve_115, //4 (Tempo de espera para eu mostrar a Opção 115x) OK
        PausaLeve_90, //5 (Mostrar o Propaganda em 92) OK
        PausaLeve_91, //6 (Mostrar a foto do Rory em 91-Pausa) OK
        Ignorando, //7 (Efeito quando o usuario ignora a mensagem de texto por determinado tempo) OK
        ForTheWorse,//8 (Efeito de aviso com a quantidade de novos download)
        BugaEVolta,//9 (Efeito de Travamento com Risos) OK
        Buguei60, //10 (Efeito de bugar.) OK
        Buguei61,//11 (Efeito de bugar.) OK
        ConexãoCaiu1,    //12 OK
        Tempo_68,   //13 OK
        RorOff46,   //14 OK
        RorOn46,    //15 OK
        ON46,       //16 OK
        OFF46,      //17 OK
        OFF120,     //18    OK
        ONB3,       //19    OK
        CAIU2,          //20    OK
        BugueiB6,          //21  OK   
        BugueiB7,         //22    OK
        Tempo_B43,        //23    OK
        Tempo_FIMB,       //24
        Tempo_B44,        //25    OK 
        MusicaCagada,        //26    OK
        EnviarVideo1,        //27    OK
        OFFC62,        //28    OK
        OFFC63,       //29    OK
        ONC62,        //30    OK
        TempoC6,        //31    OK
        TempoC39,        //32    OK
        BugueiC19,        //33    OK
        BugueiC47_48,        //34    OK
        HelpC58,        //35    OK
        OFF78,          //36    OK
        OFF7X,          //37    OK
        Cut,            //38    OK
        BugueiE_22_final, //39 OK
        BugueiE_20_meio, //40 OK
        BugueiE_19_meio, //41 OK
        BugueiE_13_final, //42 OK
        OFFFIM,           //43 OK
        FIM,               //44 OK            
    }

    /// <summary>
    /// Reads saved state. The path and the event flags are read only when cla_path1 exists;
    /// otherwise every path slot becomes -1. progressSpeak defaults to 0, and LoadDateTime runs
    /// last. Starting waits for all of this to finish before it requests the first node.
    /// </summary>
    IEnumerator Load() {
        if (PlayerPrefs.HasKey("cla_path1")) {
            cla_path = PlayerPrefsX.GetIntArray("cla_path1");
            eventos_bool = PlayerPrefsX.GetBoolArray("cla_eventos_bool1");
        } else {
            InicializarVariaveisPelaPrimeiraVez();
        }

        if (PlayerPrefs.HasKey("cla_progressSpeak1")) {
            progressSpeak = PlayerPrefs.GetInt("cla_progressSpeak1");
            print(progressSpeak);
        } else {
            progressSpeak = 0;
            print(progressSpeak);
        }
        yield return StartCoroutine(LoadDateTime());
    }

    /// <summary>
    /// Saves in the same way a pause does. The line index reached becomes progressSpeak and now
    /// becomes the base time for the remaining deadlines, so after the next load the lines already
    /// shown reappear without typing.
    /// </summary>
    public void SalvarParaTrocarLinguagem() {
        progressSpeak = i;
        inicioFalaDisable = DateTime.Now;
        Save();
    }

    /// <summary>
    /// Order matters here. CalcularTempoTotal needs the current sizeA, i and inicioFalaDisable, and
    /// it stores the deadlines and objetivo itself before the path and the flags are written.
    /// Example: after a choice, a three-line node has finished (k = 3) and the next node is on its
    /// second line (i = 1, k = 4). The value 4 is stored, so the reload shows four live lines
    /// instantly.
    /// </summary>
    public void Save() {

        CalcularTempoTotal(sizeA, i);

        PlayerPrefsX.SetIntArray("cla_path1", cla_path);
        PlayerPrefsX.SetBoolArray("cla_eventos_bool1", eventos_bool);

        PlayerPrefs.SetInt("cla_progressSpeak1", k > progressSpeak ? k : progressSpeak);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Dates are stored as the string form of DateTime.ToBinary so that LoadDateTime can rebuild
    /// them with FromBinary. A MinValue slot is turned into MaxValue before saving, so a slot left
    /// at its default never reads as a deadline already passed.
    /// </summary>
    void SaveDateTime() {
        PlayerPrefs.SetString("cla_objetivo", objetivo.ToBinary().ToString());
        PlayerPrefs.SetString("cla_inicioFalaDisable", inicioFalaDisable.ToBinary().ToString());
        for (int j = 0; j < MAXTEMPO; j++) {
            if (objetivoFalaDisable[j] == DateTime.MinValue) {
                objetivoFalaDisable[j] = DateTime.MaxValue;
            }
            PlayerPrefs.SetString("cla_objetivoFalaDisable" + j, objetivoFalaDisable[j].ToBinary().ToString());
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reads the deadlines only when cla_objetivo exists, and then expects all MAXTEMPO per-line
    /// keys that SaveDateTime writes with it. With no saved data every per-line slot is MaxValue,
    /// and objetivo keeps its field default of MaxValue.
    /// </summary>
    IEnumerator LoadDateTime() {
        if (PlayerPrefs.HasKey("cla_objetivo")) {
            objetivo = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("cla_objetivo")));
            for (int j = 0; j < MAXTEMPO; j++) {
                objetivoFalaDisable[j] = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("cla_objetivoFalaDisable" + j)));
            }
            yield return null;
        } else {
            objetivoFalaDisable.Fill(DateTime.MaxValue);
        }
    }

    /// <summary>
    /// Repeats the fill until slot 5 reads -1, then clears every line deadline. eventos_bool keeps
    /// its field defaults.
    /// </summary>
    void InicializarVariaveisPelaPrimeiraVez() {

        while (cla_path[5] != -1) {
            cla_path.Fill(-1);
        }

        objetivoFalaDisable.Fill(DateTime.MaxValue);
    }

    /// <summary>
    /// Blocks the caller that yields on it for time seconds. When the skip is available and the
    /// wait is at least 60 s, it calls PassTime(false) and returns at once. Otherwise it schedules
    /// a notification with id + 900 and polls every frame until objetivo. Example: Tempo_96 (value
    /// 0) with 180 s uses notification id 900 and a deadline 3 minutes from now.
    /// </summary>
    IEnumerator EsperarTempoEspecial(int id, float time) {

        if (timeSkip.PodePularTempo() && time >= 60) {
            messengerMaster.PassTime(false);
        } else {

            id += 900;
            if (LC.ling == LC.Linguas.pt) {
                LocalNotification.SendNotification(id, (long)time, "Nova Mensagem", "Nova mensagem de Clarie", new Color(0.2431f, 0.3215f, 0.2588f, 0.0f), true, true, true, "notify_icon_big", LocalNotification.NotificationExecuteMode.Inexact);
            } else {
                LocalNotification.SendNotification(id, (long)time, "New message", "New message from Clarie", new Color(0.2431f, 0.3215f, 0.2588f, 0.0f), true, true, true, "notify_icon_big", LocalNotification.NotificationExecuteMode.Inexact);
            }

            // Only a fresh wait sets the deadline; a resumed one keeps the saved objetivo. Seconds
            // are turned into minutes for AddMinutes, so 100 s becomes about 1.67 minutes.
            if (objetivo == DateTime.MaxValue) {
                time /= 60;
                objetivo = DateTime.Now.AddMinutes(time);
            }

            while (DateTime.Now <= objetivo) {
                print(" dentro do while");
                yield return null;

                // Checked every frame, so a skip that becomes available mid-wait ends the wait at
                // once and passes time instead. This also applies to waits shorter than 60 s.
                if (timeSkip.PodePularTempo()) {
                    messengerMaster.PassTime(false);
                    break;
                }
            }

            // Clearing objetivo lets the next timed wait set its own deadline and not inherit this
            // one.
            objetivo = DateTime.MaxValue;

            LocalNotification.CancelNotification(id);
        }
    }

    /// <summary>
    /// With caiu true, shows a dropped connection for time seconds: it alternates the desconectado
    /// and xdesconectado sprites between ClicaNet Iniciar and Finalizar. With caiu false it only
    /// restores the conectado sprite. It follows the same skip and objetivo rules as
    /// EsperarTempoEspecial, but adds 450 to the notification id.
    /// </summary>
    IEnumerator CairConexão(bool caiu, float time = 0, int id = 0) {

        if (timeSkip.PodePularTempo() && time >= 60) {
            messengerMaster.PassTime(false);
        } else {

            id += 450;
            if (LC.ling == LC.Linguas.pt) {
                // The span is built from integer divisions as time / 360 hours, time / 60 minutes
                // and time % 60 seconds. For the 120 s drop this gives 0 h, 2 min and 0 s.
                LocalNotification.SendNotification(id, new System.TimeSpan((int)time / 360, (int)time / 60, (int)time % 60), "Conectado com sucesso", "Conectado com a internet com sucesso");
            } else {
                LocalNotification.SendNotification(id, new System.TimeSpan((int)time / 360, (int)time / 60, (int)time % 60), "Sucesseful connection", "Connected to the internet");
            }

            MostrarUltimo(false);

            if (caiu) {
                if (objetivo == DateTime.MaxValue) {
                    time /= 60;
                    objetivo = DateTime.Now.AddMinutes(time);
                }
                ClicaNet CN = internet.gameObject.GetComponent<ClicaNet>();
                CN.Iniciar();
                while (DateTime.Now <= objetivo) {
                    print(" dentro do while");

                    // Each pass waits Tempo.S1 twice plus one frame. The deadline and the skip are
                    // therefore checked only once per pass, and the sprite changes twice per pass.
                    yield return Tempo.S1;
                    internet.sprite = desconectado;
                    yield return Tempo.S1;
                    internet.sprite = xdesconectado;

                    yield return null;

                    if (timeSkip.PodePularTempo()) {
                        messengerMaster.PassTime(false);
                        break;
                    }
                }
                CN.Finalizar();
                objetivo = DateTime.MaxValue;
            } else {
                internet.sprite = conectado;
            }

            LocalNotification.CancelNotification(id);
        }
    }

    /// <summary>
    /// Starts sending the node's lines and returns at once. The caller learns that the node is done
    /// through keepUp, which EnviarFalaTempo1 sets last. falaTemp is replaced here, and Save later
    /// reads that array.
    /// </summary>
    public void EnviarFala(string Key) {
        if (LC.ling == LC.Linguas.pt) {
            falaTemp = LC.Pt[Key];
        } else {
            falaTemp = LC.En[Key];
        }
        StartCoroutine(EnviarFalaTempo1(falaTemp));
    }

    /// <summary>
    /// Sends the lines one after another, each waiting for EnviarFalaTempo2, so the typing and the
    /// cells stay in order. Stopping at sizeA skips the last element, the next-key pointer. Null
    /// entries are skipped but still count as a step. Example: an array of 4 elements gives sizeA =
    /// 3 and sends indexes 0 to 2.
    /// </summary>
    IEnumerator EnviarFalaTempo1(string[] fala) {

        sizeA = fala.GetLength(0) - 1;

        //escreve direto cada fala, so que antes ele checa se o intro deve ser diferente
        for (i = 0; i < sizeA; i++) {
            if (fala[i] != null) {
                // Only CalcularTempoTotal sets deadlines, during Save. A deadline already in the
                // past therefore marks a line whose typing time ran out after the last save, and
                // that line is shown without typing.
                if (objetivoFalaDisable[i] <= DateTime.Now) {
                    yield return StartCoroutine(EnviarFalaTempo2(fala[i], true));
                } else {
                    yield return StartCoroutine(EnviarFalaTempo2(fala[i]));
                }
            }
            // k grows only for live lines, that is, while the option at progressSave is still
            // unanswered.
            if (cla_path[progressSave] == -1) {
                k++;
            }
            // Each slot is cleared once it has been used, so an old deadline cannot reach a later
            // line at the same index.
            objetivoFalaDisable[i] = DateTime.MaxValue;
        }

        // Live nodes pause for Tempo.S1M2 before they hand over; replays of answered parts go on
        // at once.
        if (cla_path[progressSave] == -1) {
            yield return Tempo.S1M2;
        }

        keepUp = true;
    }

    void ResetTempo() {
        objetivoFalaDisable.Fill(DateTime.MaxValue);
    }

    /// <summary>
    /// Gives each line from index j to sizeAr - 1 its own deadline, each measured from
    /// inicioFalaDisable and not chained one after another. Lines of 5 characters or fewer get 1.45
    /// s, longer lines get length × 0.06 + 0.7 s. Example: a 20-character line gets 1.9 s and a
    /// 50-character line gets 3.7 s. All deadlines are then saved.
    /// </summary>
    void CalcularTempoTotal(int sizeAr, int j) {
        for (; j < sizeAr; j++) {
            float size = falaTemp[j].Length;
            if (size <= 5) {
                objetivoFalaDisable[j] = inicioFalaDisable.AddSeconds(1.45f);
            } else {
                objetivoFalaDisable[j] = inicioFalaDisable.AddSeconds(size * 0.06f + 0.7f);
            }
        }
        SaveDateTime();
    }

    /// <summary>
    /// Shows one line in one of two ways. In a replayed answered part, while progressSpeak is above
    /// zero, or when the line's deadline has passed, the cell is added at once as a permanent cell.
    /// Otherwise the pending fade cell is made permanent, the typing dots run, a new-message notice
    /// goes out and the line is added as a fade cell. The rendered line count picks one of ten cell
    /// types.
    /// </summary>
    IEnumerator EnviarFalaTempo2(string fala, bool jaFoiEnviada = false) {

        bool ultimoMostrarUltimo = false;
        bool precisaDeFade = false;

        int sizeS = fala.Length;

        // -1 here means these lines come after the last saved answer, so they run live. Any other
        // value means this part was already answered and is being replayed.
        if (cla_path[progressSave] == -1) {
            if (progressSpeak != 0) {
                progressSpeak--;
                ultimoMostrarUltimo = true;
            } else if (jaFoiEnviada) {
                ultimoMostrarUltimo = true;
                messengerMaster.MandarAvisoNovaMensagem(eu, false);

            } else if (sizeS <= 5) {
                // Lines of 5 characters or fewer type for a fixed Tempo.M75 instead of a time
                // based on their length.
                yield return Tempo.S1;
                // Makes the previous fade cell permanent before the typing dots of the next line
                // appear. RemoveAt(Count - 1) assumes the fade cell is still the last cell.
                if (precisodeletarultimo) {
                    MCC._data.RemoveAt(MCC._data.Count - 1);
                    switch (qualPrecisaSerDeletado) {
                    case 1:
                        MCC._data.Add(new MessageData1 { falar = precisaDeletarOUltimo, ffade = false });
                        break;
                    case 2:
                        MCC._data.Add(new MessageData2 { fala = precisaDeletarOUltimo });
                        break;
                    case 3:
                        MCC._data.Add(new MessageData3 { fala = precisaDeletarOUltimo });
                        break;
                    case 4:
                        MCC._data.Add(new MessageData4 { fala = precisaDeletarOUltimo });
                        break;
                    case 5:
                        MCC._data.Add(new MessageData5 { fala = precisaDeletarOUltimo });
                        break;
                    case 6:
                        MCC._data.Add(new MessageData6 { fala = precisaDeletarOUltimo });
                        break;
                    case 7:
                        MCC._data.Add(new MessageData7 { fala = precisaDeletarOUltimo });
                        break;
                    case 8:
                        MCC._data.Add(new MessageData8 { fala = precisaDeletarOUltimo });
                        break;
                    case 9:
                        MCC._data.Add(new MessageData9 { fala = precisaDeletarOUltimo });
                        break;
                    case 10:
                        MCC._data.Add(new MessageData10 { fala = precisaDeletarOUltimo });
                        break;
                    }
                }
                Escrevendo(true);
                yield return Tempo.M75;

                Escrevendo(false);
                yield return Tempo.M20;
                messengerMaster.MandarAvisoNovaMensagem(eu, false);
                precisaDeFade = true;

            } else {
                yield return Tempo.S1;
                if (precisodeletarultimo) {
                    MCC._data.RemoveAt(MCC._data.Count - 1);
                    switch (qualPrecisaSerDeletado) {
                    case 1:
                        MCC._data.Add(new MessageData1 { falar = precisaDeletarOUltimo, ffade = false });
                        break;
                    case 2:
                        MCC._data.Add(new MessageData2 { fala = precisaDeletarOUltimo });
                        break;
                    case 3:
                        MCC._data.Add(new MessageData3 { fala = precisaDeletarOUltimo });
                        break;
                    case 4:
                        MCC._data.Add(new MessageData4 { fala = precisaDeletarOUltimo });
                        break;
                    case 5:
                        MCC._data.Add(new MessageData5 { fala = precisaDeletarOUltimo });
                        break;
                    case 6:
                        MCC._data.Add(new MessageData6 { fala = precisaDeletarOUltimo });
                        break;
                    case 7:
                        MCC._data.Add(new MessageData7 { fala = precisaDeletarOUltimo });
                        break;
                    case 8:
                        MCC._data.Add(new MessageData8 { fala = precisaDeletarOUltimo });
                        break;
                    case 9:
                        MCC._data.Add(new MessageData9 { fala = precisaDeletarOUltimo });
                        break;
                    case 10:
                        MCC._data.Add(new MessageData10 { fala = precisaDeletarOUltimo });
                        break;
                    }
                }

                // Typing time grows with length: a 40-character line types for 40 × 0.06 + 0.2 =
                // 2.6 s.
                float temptemp = (sizeS * 0.06f);
                Escrevendo(true);
                yield return new WaitForSeconds(temptemp + 0.2f);

                Escrevendo(false);
                yield return Tempo.M20;
                messengerMaster.MandarAvisoNovaMensagem(eu, false);
                precisaDeFade = true;
            }
        } else {
            // Answered part: no typing, no notice, and no scroll at the end, because
            // ultimoMostrarUltimo skips the MostrarUltimo call.
            ultimoMostrarUltimo = true;
        }
        bool passouPeloPrimeiroIf = false;
        agora = DateTime.Now;

        // Keeps at least 0.7 s between a fade cell and the next line, polling every Tempo.M10.
        // Example: if the last fade cell came 0.3 s ago, this waits about 0.4 s more.
        if (quandoMandouMensagem != DateTime.MinValue) {
            TimeSpan ts = agora.Subtract(quandoMandouMensagem);
            double t = ts.TotalSeconds;

            while (t <= 0.7f) {
                yield return Tempo.M10;
                agora = DateTime.Now;
                ts = agora.Subtract(quandoMandouMensagem);
                t = ts.TotalSeconds;
            }
        }

        //atualizar cell
        //reseta as variaveis privates
        quandoMandouMensagem = DateTime.MinValue;
        precisodeletarultimo = false;
        // Reads padrasto's first child by position, taking its second-to-last child, so that child
        // needs at least two children. A name such as [FadeMessage3] leads to replacing the last
        // data entry with the MessageData3 form of precisaDeletarOUltimo. This happens once, until
        // jadeu is cleared again.
        int LastKid = padrasto.transform.GetChild(0).childCount - 2;

        if (padrasto.transform.GetChild(0).GetChild(LastKid).name.StartsWith("[Fade") && !jadeu) {
            switch (padrasto.transform.GetChild(0).GetChild(LastKid).name) {
            case "[FadeMessage1]":
                MCC._data.RemoveAt(MCC._data.Count - 1);
                MCC._data.Add(new MessageData1 { falar = precisaDeletarOUltimo, ffade = false });
                break;

            case "[FadeMessage2]":
                MCC._data.RemoveAt(MCC._data.Count - 1);
                MCC._data.Add(new MessageData2 { fala = precisaDeletarOUltimo });
                break;

            case "[FadeMessage3]":
                MCC._data.RemoveAt(MCC._data.Count - 1);
                MCC._data.Add(new MessageData3 { fala = precisaDeletarOUltimo });
                break;

            case "[FadeMessage4]":
                MCC._data.RemoveAt(MCC._data.Count - 1);
                MCC._data.Add(new MessageData4 { fala = precisaDeletarOUltimo });
                break;

            case "[FadeMessage5]":
                MCC._data.RemoveAt(MCC._data.Count - 1);
                MCC._data.Add(new MessageData5 { fala = precisaDeletarOUltimo });
                break;

            case "[FadeMessage6]":
                MCC._data.RemoveAt(MCC._data.Count - 1);
                MCC._data.Add(new MessageData6 { fala = precisaDeletarOUltimo });
                break;

            case "[FadeMessage7]":
                MCC._data.RemoveAt(MCC._data.Count - 1);
                MCC._data.Add(new MessageData7 { fala = precisaDeletarOUltimo });
                break;

            case "[FadeMessage8]":
                MCC._data.RemoveAt(MCC._data.Count - 1);
                MCC._data.Add(new MessageData8 { fala = precisaDeletarOUltimo });
                break;

            case "[FadeMessage9]":
                MCC._data.RemoveAt(MCC._data.Count - 1);
                MCC._data.Add(new MessageData9 { fala = precisaDeletarOUltimo });
                break;

            case "[FadeMessage10]":
                MCC._data.RemoveAt(MCC._data.Count - 1);
                MCC._data.Add(new MessageData10 { fala = precisaDeletarOUltimo });
                break;
            }
            jadeu = true;
        }

        // The line is placed in text and the canvas is rebuilt at once, so that
        // cachedTextGenerator.lineCount reports how many lines the text wraps to. That count picks
        // the cell type.
        text.text = fala;

        Canvas.ForceUpdateCanvases();
        int numeroDeLinhas = text.cachedTextGenerator.lineCount;

        // 0 or 1 lines use the one-line types, and 2 to 10 lines use the matching numbered types;
        // a count above 10 matches no branch, so no cell is added. Example: a live line that wraps
        // to 3 lines adds FadeMessageData3 and sets qualPrecisaSerDeletado to 3.
        if (numeroDeLinhas == 1 || numeroDeLinhas == 0) {
            // Live lines go in as fade cells and are remembered, so the next line or option can
            // replace them. Lines already sent go in as permanent cells and are skipped when
            // MCC._data.Contains reports an equal entry.
            if (precisaDeFade) {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData1 { falar = fala });
                qualPrecisaSerDeletado = 1;
            } else {
                if (!MCC._data.Contains(new MessageData1 { falar = fala, ffade = false })) {
                    MCC._data.Add(new MessageData1 { falar = fala, ffade = false });
                }
            }
            passouPeloPrimeiroIf = true;
        } else if (numeroDeLinhas == 2) {
            if (precisaDeFade) {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData2 { falar = fala });
                qualPrecisaSerDeletado = 2;
            } else {
                if (!MCC._data.Contains(new MessageData2 { fala = fala })) {
                    ultimaMensagem2 = new MessageData2 { fala = fala };
                    MCC._data.Add(ultimaMensagem2);
                }
            }
        } else if (numeroDeLinhas == 3) {
            if (precisaDeFade) {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData3 { falar = fala });
                qualPrecisaSerDeletado = 3;
            } else {
                if (!MCC._data.Contains(new MessageData3 { fala = fala })) {
                    MCC._data.Add(new MessageData3 { fala = fala });
                }
            }
        } else if (numeroDeLinhas == 4) {
            if (precisaDeFade) {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData4 { falar = fala });
                qualPrecisaSerDeletado = 4;
            } else {
                if (!MCC._data.Contains(new MessageData4 { fala = fala })) {
                    MCC._data.Add(new MessageData4 { fala = fala });
                }
            }
        } else if (numeroDeLinhas == 5) {
            if (precisaDeFade) {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData5 { falar = fala });
                qualPrecisaSerDeletado = 5;
            } else {
                if (!MCC._data.Contains(new MessageData5 { fala = fala })) {
                    MCC._data.Add(new MessageData5 { fala = fala });
                }
            }
        } else if (numeroDeLinhas == 6) {
            if (precisaDeFade) {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData6 { falar = fala });
                qualPrecisaSerDeletado = 6;
            } else {
                if (!MCC._data.Contains(new MessageData6 { fala = fala })) {
                    MCC._data.Add(new MessageData6 { fala = fala });
                }
            }
        } else if (numeroDeLinhas == 7) {
            if (precisaDeFade) {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData7 { falar = fala });
                qualPrecisaSerDeletado = 7;
            } else {
                if (!MCC._data.Contains(new MessageData7 { fala = fala })) {
                    MCC._data.Add(new MessageData7 { fala = fala });
                }
            }
        } else if (numeroDeLinhas == 8) {
            if (precisaDeFade) {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData8 { falar = fala });
                qualPrecisaSerDeletado = 8;
            } else {
                if (!MCC._data.Contains(new MessageData8 { fala = fala })) {
                    MCC._data.Add(new MessageData8 { fala = fala });
                }
            }
        } else if (numeroDeLinhas == 9) {
            if (precisaDeFade) {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData9 { falar = fala });
                qualPrecisaSerDeletado = 9;
            } else {
                if (!MCC._data.Contains(new MessageData9 { fala = fala })) {
                    MCC._data.Add(new MessageData9 { fala = fala });
                }
            }
        } else if (numeroDeLinhas == 10) {
            if (precisaDeFade) {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData10 { falar = fala });
                qualPrecisaSerDeletado = 10;
            } else {
                if (!MCC._data.Contains(new MessageData10 { fala = fala })) {
                    MCC._data.Add(new MessageData10 { fala = fala });
                }
            }
        }
        // Live lines scroll with a tween of 0.3 s per rendered line, e.g. 1.2 s for four lines;
        // both branches pass the same time.
        if (!ultimoMostrarUltimo) {
            if (passouPeloPrimeiroIf) {
                MostrarUltimo(true, numeroDeLinhas * 0.3f);
            } else {
                MostrarUltimo(true, numeroDeLinhas * 0.3f);
            }
        }

    }

    public bool isWriting;
    /// <summary>
    /// With checar true, the stored isWriting is applied again unchanged. The dots run only while
    /// messengerMaster shows this chat. Stopping uses the string overload, which matches the
    /// string-started Escrever, and it hides all three dots.
    /// </summary>
    public void Escrevendo(bool writing, bool checar = false) {

        if (!checar) {
            isWriting = writing;
        }
        if (this.messengerMaster.usuario == eu) {
            if (isWriting) {
                StartCoroutine("Escrever");
            } else {
                StopCoroutine("Escrever");
                prisma[0].SetActive(false);
                prisma[1].SetActive(false);
                prisma[2].SetActive(false);
            }
        } else {

        }
    }

    /// <summary>
    /// Endless four-step cycle with a Tempo.M40 wait after each step. It ends only through
    /// StopCoroutine in Escrevendo.
    /// </summary>
    IEnumerator Escrever() {
        while (true) {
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

    /// <summary>
    /// Shows a two-way choice built from element 0 of each array and stores both arrays in
    /// MCC.Escolheu0 and Escolheu1. If cla_path already holds an answer at progressSave, the choice
    /// is replayed: the option cell becomes the chosen text, progressSave advances, and keepUp lets
    /// the walk go on at once. Otherwise it only scrolls, and the walk waits for EnviarSuaEscolha.
    /// </summary>
    public void EnviarOpcao(string key0, string key1) {

        string[] t0;
        string[] t1;
        if (LC.ling == LC.Linguas.pt) {
            t0 = LC.Pt[key0];
            t1 = LC.Pt[key1];
        } else {
            t0 = LC.En[key0];
            t1 = LC.En[key1];
        }

        // The pending fade cell must be made permanent before the option cell is appended, because
        // the swap removes whatever cell is last.
        if (precisodeletarultimo) {
            MCC._data.RemoveAt(MCC._data.Count - 1);
            switch (qualPrecisaSerDeletado) {
            case 1:
                MCC._data.Add(new MessageData1 { falar = precisaDeletarOUltimo, ffade = false });
                break;
            case 2:
                MCC._data.Add(new MessageData2 { fala = precisaDeletarOUltimo });
                break;
            case 3:
                MCC._data.Add(new MessageData3 { fala = precisaDeletarOUltimo });
                break;
            case 4:
                MCC._data.Add(new MessageData4 { fala = precisaDeletarOUltimo });
                break;
            case 5:
                MCC._data.Add(new MessageData5 { fala = precisaDeletarOUltimo });
                break;
            case 6:
                MCC._data.Add(new MessageData6 { fala = precisaDeletarOUltimo });
                break;
            case 7:
                MCC._data.Add(new MessageData7 { fala = precisaDeletarOUltimo });
                break;
            case 8:
                MCC._data.Add(new MessageData8 { fala = precisaDeletarOUltimo });
                break;
            case 9:
                MCC._data.Add(new MessageData9 { fala = precisaDeletarOUltimo });
                break;
            case 10:
                MCC._data.Add(new MessageData10 { fala = precisaDeletarOUltimo });
                break;
            }
            precisodeletarultimo = false;
        }
        jadeu = false;
        Escrevendo(false);
        MCC._data.Add(new OptionData { opcao1 = t0[0], opcao2 = t1[0] });
        MCC.Escolheu0 = t0;
        MCC.Escolheu1 = t1;

        if (cla_path[progressSave] != -1) {
            // A saved 0 replays the first array; any other saved value replays the second.
            if (cla_path[progressSave] == 0) {
                escolhaFinal = MCC.Escolheu0;
                MCC._data.RemoveAt(MCC._data.Count - 1);
                MCC._data.Add(new FinalOptionData { suaEscolha = MCC.Escolheu0[0] });
                // Scrolls only when the next slot is unanswered, so the view moves to the end
                // once, after the last saved answer, and not at every replayed choice.
                if (cla_path[progressSave + 1] == -1) {
                    MostrarUltimo(false);
                }
            } else {
                escolhaFinal = MCC.Escolheu1;
                MCC._data.RemoveAt(MCC._data.Count - 1);
                MCC._data.Add(new FinalOptionData { suaEscolha = MCC.Escolheu1[0] });
                if (cla_path[progressSave + 1] == -1) {
                    MostrarUltimo(false);
                }
            }
            progressSave++;
            keepUp = true;
        } else {
            MostrarUltimo(true, 0.8f);
        }
    }

    /// <summary>
    /// Single-option form of EnviarOpcao that also activates padrasto if it is inactive. Any saved
    /// value other than -1 replays it, because there is only one array to choose.
    /// </summary>
    public void EnviarOneOpcao(string key0) {

        if (!padrasto.activeInHierarchy) {
            padrasto.SetActive(true);
        }
        string[] t0;
        if (LC.ling == LC.Linguas.pt) {
            t0 = LC.Pt[key0];
        } else {
            t0 = LC.En[key0];
        }

        if (precisodeletarultimo) {
            MCC._data.RemoveAt(MCC._data.Count - 1);
            switch (qualPrecisaSerDeletado) {
            case 1:
                MCC._data.Add(new MessageData1 { falar = precisaDeletarOUltimo, ffade = false });
                break;
            case 2:
                MCC._data.Add(new MessageData2 { fala = precisaDeletarOUltimo });
                break;
            case 3:
                MCC._data.Add(new MessageData3 { fala = precisaDeletarOUltimo });
                break;
            case 4:
                MCC._data.Add(new MessageData4 { fala = precisaDeletarOUltimo });
                break;
            case 5:
                MCC._data.Add(new MessageData5 { fala = precisaDeletarOUltimo });
                break;
            case 6:
                MCC._data.Add(new MessageData6 { fala = precisaDeletarOUltimo });
                break;
            case 7:
                MCC._data.Add(new MessageData7 { fala = precisaDeletarOUltimo });
                break;
            case 8:
                MCC._data.Add(new MessageData8 { fala = precisaDeletarOUltimo });
                break;
            case 9:
                MCC._data.Add(new MessageData9 { fala = precisaDeletarOUltimo });
                break;
            case 10:
                MCC._data.Add(new MessageData10 { fala = precisaDeletarOUltimo });
                break;
            }
            precisodeletarultimo = false;
        }
        jadeu = false;

        MCC._data.Add(new OptionOneData { opcao1 = t0[0] });
        MCC.Escolheu0 = t0;

        if (cla_path[progressSave] != -1) {
            escolhaFinal = MCC.Escolheu0;
            MCC._data.RemoveAt(MCC._data.Count - 1);
            MCC._data.Add(new FinalOptionData { suaEscolha = MCC.Escolheu0[0] });
            if (cla_path[progressSave + 1] == -1) {
                MostrarUltimo(false);
            }
            progressSave++;
            keepUp = true;
        } else {
            MostrarUltimo(false);
        }
    }

    /// <summary>
    /// Records the player's answer. nescolha is stored at progressSave, where EnviarOpcao later
    /// reads 0 as the first array and anything else as the second. The option cell is replaced with
    /// the chosen text. k, i, progressSpeak and the line deadlines reset, because the lines that
    /// follow are the first after a new answer. Only cla_path is saved now.
    /// </summary>
    public void EnviarSuaEscolha(string[] escolha, int nescolha) {
        k = 0;
        i = 0;

        progressSpeak = 0;
        ResetTempo();

        cla_path[progressSave] = nescolha;
        progressSave++;
        MCC._data.RemoveAt(MCC._data.Count - 1);
        MCC._data.Add(new FinalOptionData { suaEscolha = escolha[0] });
        MostrarUltimo(true);

        escolhaFinal = escolha;
        StartCoroutine(Tempo0());

        PartialSave();

    }

    /// <summary>
    /// Sets keepUp after a random 1.6 to 2.4 s, so the next node starts after a short pause
    /// following the answer.
    /// </summary>
    IEnumerator Tempo0() {
        yield return new WaitForSeconds(UnityEngine.Random.Range(1.6f, 2.4f));
        keepUp = true;
    }

    /// <summary>
    /// Reloads the scroller and then jumps to the last cell. When especial is false, it first makes
    /// an immediate jump to the second-to-last cell, then a 0.3 s linear tween to the last one.
    /// When especial is true, the final tween lasts time, and the immediate jump is left out only
    /// on the first such call, which temp tracks.
    /// </summary>
    public void MostrarUltimo(bool especial = false, float time = 0) {
        MCC.scroller.ReloadData(1f, true);
        if (especial == false) {
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 2, 1f, 1f, true, EnhancedScroller.TweenType.immediate, time);
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 1, 1f, 1f, true, EnhancedScroller.TweenType.linear, 0.3f);
        } else {
            if (temp == 0) {
                temp++;
            } else {
                MCC.scroller.JumpToDataIndex(MCC._data.Count - 2, 1f, 1f, true, EnhancedScroller.TweenType.immediate, 0f);
            }
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 1, 1f, 1f, true, EnhancedScroller.TweenType.linear, time);
        }

    }

    /// <summary>
    /// Waits one frame at a time for keepUp and then consumes it; a keepUp set before the wait
    /// starts is still seen. With a key it also starts ChamarFala for that key without waiting for
    /// it.
    /// </summary>
    public IEnumerator CheckBool(string qual = "") {
        while (!keepUp) {
            yield return null;
        }
        keepUp = false;
        if (qual != string.Empty) {
            StartCoroutine(ChamarFala(qual));
        }
    }

    /// <summary>
    /// Walks the first chapter node by node. The comma count of the key picks the kind of node:
    /// none is a line node, one is a two-way choice, two or more is a special node matched by
    /// prefix. Each kind ends by starting ChamarFala again with the next key, so every step runs in
    /// a new coroutine.
    /// </summary>
    public IEnumerator ChamarFala(string key) {

        //clarie Mandar mensagem
        key = Regex.Replace(key, @"\s+", string.Empty);

        print(key + " <-- cla");

        // Whitespace is removed first, so "48, 49" and "48,49" are the same choice node with one
        // comma.
        int qualFala = key.Count(v => v == ',');

        if (qualFala == 0) {

            //tira caso eu coloque um cla para o codigo por engano.
            if (key.StartsWith("Cla_Cla")) {
                // Drops one leading Cla_ from a key given as Cla_Cla..., leaving a single prefix.
                key = key.Remove(0, 4);
            }

            if (LC.ling == LC.Linguas.pt) {
                falaTemp = LC.Pt[key];
            } else {
                falaTemp = LC.En[key];
            }

            // The last element of the node's array names the next node. A bare number is padded to
            // two digits and prefixed, so 7 becomes Cla_07. A value with commas is kept as written
            // and becomes a choice key or a special key.
            int size = falaTemp.GetLength(0) - 1;
            string FalaCuston = falaTemp[size];

            //Checa se existe algo depois da virgula, para ter certeza que o numero é sobre a construção de novas falas.
            if (FalaCuston.Count(v => v == ',') == 0) {
                if (FalaCuston.Length == 1) {
                    FalaCuston = "0" + FalaCuston;
                }
                FalaCuston = "Cla_" + FalaCuston;
            }
            EnviarFala(key);

            // EnviarFala returns at once, so this waits for the keepUp from EnviarFalaTempo1
            // before moving on.
            yield return StartCoroutine(CheckBool());

            //escreve
            //espera
            StartCoroutine(ChamarFala(FalaCuston));
        } else if (qualFala == 1) {
            if (key.StartsWith("Cla_")) {
                key = key.Remove(0, 4);
            }
            // Both numbers are padded and prefixed in the same way; e.g. 28,29 becomes Cla_28 and
            // Cla_29.
            string[] nodes = key.Split(',');
            if (nodes[0].Length == 1) {
                nodes[0] = "0" + nodes[0];
            }
            if (nodes[1].Length == 1) {
                nodes[1] = "0" + nodes[1];
            }
            nodes[0] = "Cla_" + nodes[0];
            nodes[1] = "Cla_" + nodes[1];
            print(nodes[0] + nodes[1]);

            //chama a opção
            EnviarOpcao(nodes[0], nodes[1]);

            yield return StartCoroutine(CheckBool());

            // Element 1 of the chosen array names the next node, padded and prefixed, so 5 becomes
            // Cla_05. escolhaFinal was filled either by EnviarOpcao during a replay or by
            // EnviarSuaEscolha.
            string proxima = escolhaFinal[1];
            if (proxima.Length == 1) {
                proxima = "0" + proxima;
            }
            StartCoroutine(ChamarFala("Cla_" + proxima));

        } else {

            // Special nodes. Each branch is keyed by the text before the commas, with or without
            // the Cla_ prefix. Most branches run a one-shot effect guarded by eventos_bool and
            // then start the next node, so a replay reaches the same next node without repeating
            // the effect.
            MCC.scroller.ReloadData(0f, true);
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 1, 1f, 1f, true, EnhancedScroller.TweenType.immediate, 0f);
            //termina mandar mensagem da clarie

            Escrevendo(false);
            // The walk goes on only if AcabouPrimairaParteRory is already saved. Otherwise the
            // next key is left in messengerMaster.escolhaClarie, and this walk starts no further
            // node.
            if (key.StartsWith("5X") || key.StartsWith("Cla_5X")) {
                Load_Save.SaveEventos(Messenger_Master.IntraEventos.RespondeuPrimeiraClarie, true);
                if (Load_Save.LoadEventos(Messenger_Master.IntraEventos.AcabouPrimairaParteRory)) {    //se já respondeu primeiro o rory
                    StartCoroutine(ChamarFala("Cla_05"));
                } else {
                    MostrarUltimo(false);
                    messengerMaster.escolhaClarie = "Cla_05";
                }

            } else if (key.StartsWith("6X") || key.StartsWith("Cla_6X")) {
                Load_Save.SaveEventos(Messenger_Master.IntraEventos.RespondeuPrimeiraClarie, true);
                if (Load_Save.LoadEventos(Messenger_Master.IntraEventos.AcabouPrimairaParteRory)) {
                    StartCoroutine(ChamarFala("Cla_06"));
                } else {
                    MostrarUltimo(false);
                    messengerMaster.escolhaClarie = "Cla_06";
                }

            } else if (key.StartsWith("90X") || key.StartsWith("Cla_90X")) {  //FALA X
                // The flag is set only after the wait completes, so a wait cut off by closing the
                // app runs again on replay and picks up the saved objetivo.
                if (!eventos_bool[(int)Eventos.PausaLeve_90]) {
                    yield return StartCoroutine(EsperarTempoEspecial((int)Eventos.PausaLeve_90, 60f));
                    eventos_bool[(int)Eventos.PausaLeve_90] = true;
                    StartCoroutine(ChamarFala("Cla_90X"));
                } else {
                    StartCoroutine(ChamarFala("Cla_90X"));
                }
            } else if (key.StartsWith("93X") || key.StartsWith("Cla_93X")) {  //fala X
                passei89 = true;
                StartCoroutine(ChamarFala("Cla_92"));

            } else if (key.StartsWith("48X") || key.StartsWith("Cla_48X")) {  //Passa tempo
                // First pass: Rory and this chat go offline, a 120 s drop runs, and then the
                // connection returns. After that the choice 48,49 starts, the Rory chat receives
                // Ror_34, and both users come back online.
                if (!eventos_bool[(int)Eventos.RorOff46]) {
                    messengerMaster.On_Off(Messenger_Master.Usuarios.Rory, false);
                    eventos_bool[(int)Eventos.RorOff46] = true;
                }

                if (!eventos_bool[(int)Eventos.OFF46]) {
                    messengerMaster.On_Off(Messenger_Master.Usuarios.Clarie, false);
                    eventos_bool[(int)Eventos.OFF46] = true;
                }

                if (!eventos_bool[(int)Eventos.ConexãoCaiu1]) {
                    // The saved caiu key stays true for the whole drop, so a drop resumed after a
                    // restart does not call IntantBadConnection(false) a second time.
                    if (!PlayerPrefsX.GetBool("caiu")) {
                        messengerMaster.IntantBadConnection(false);
                    }
                    PlayerPrefsX.SetBool("caiu", true);
                    PlayerPrefs.Save();

                    yield return StartCoroutine(CairConexão(true, 120f, (int)Eventos.ConexãoCaiu1));

                    PlayerPrefsX.SetBool("caiu", false);
                    PlayerPrefs.Save();
                    eventos_bool[(int)Eventos.ConexãoCaiu1] = true;
                    Load_Save.SaveEventos(Messenger_Master.IntraEventos.ClarieVoltouConexão, true);

                    yield return StartCoroutine(CairConexão(false));
                    StartCoroutine(ChamarFala("48, 49"));

                    //chama rory
                    messengerMaster.MandarMensagem(Messenger_Master.Usuarios.Rory, "Ror_34");
                    if (!eventos_bool[(int)Eventos.RorOn46]) {
                        messengerMaster.On_Off(Messenger_Master.Usuarios.Rory, true);
                        eventos_bool[(int)Eventos.RorOn46] = true;
                    }
                    if (!eventos_bool[(int)Eventos.ON46]) {
                        messengerMaster.On_Off(Messenger_Master.Usuarios.Clarie, true);
                        eventos_bool[(int)Eventos.ON46] = true;
                    }
                } else {
                    StartCoroutine(ChamarFala("48,49"));
                }

            } else if (key.StartsWith("70X") || key.StartsWith("Cla_70X")) {  //falar x
                // 40 s is under 60, so the skip at the start does not apply, although the
                // per-frame check during the wait can still end it.
                if (!eventos_bool[(int)Eventos.Tempo_68]) {
                    yield return StartCoroutine(EsperarTempoEspecial((int)Eventos.Tempo_68, 40f));
                    eventos_bool[(int)Eventos.Tempo_68] = true;
                    StartCoroutine(ChamarFala("Cla_70"));
                } else {
                    StartCoroutine(ChamarFala("Cla_70"));
                }

            } else if (key.StartsWith("91X") || key.StartsWith("Cla_91X")) {   //fala X
                if (!eventos_bool[(int)Eventos.PausaLeve_91]) {
                    yield return StartCoroutine(EsperarTempoEspecial((int)Eventos.PausaLeve_91, 60f));
                    eventos_bool[(int)Eventos.PausaLeve_91] = true;
                    StartCoroutine(ChamarFala("Cla_91X"));
                } else {
                    StartCoroutine(ChamarFala("Cla_91X"));
                }

            } else if (key.StartsWith("96X") || key.StartsWith("Cla_96X")) {   //fala X
                passei96 = true;
                if (!eventos_bool[(int)Eventos.Tempo_96]) {
                    yield return StartCoroutine(EsperarTempoEspecial((int)Eventos.Tempo_96, 180f));
                    eventos_bool[(int)Eventos.Tempo_96] = true;
                    StartCoroutine(ChamarFala("Cla_96X"));
                } else {
                    StartCoroutine(ChamarFala("Cla_96X"));
                }

            } else if (key.StartsWith("102X") || key.StartsWith("Cla_102X")) {   //fala X
                if (!eventos_bool[(int)Eventos.TempoLeve_102]) {
                    yield return StartCoroutine(EsperarTempoEspecial((int)Eventos.TempoLeve_102, 60f));
                    eventos_bool[(int)Eventos.TempoLeve_102] = true;
                    StartCoroutine(ChamarFala("Cla_102X"));
                } else {
                    StartCoroutine(ChamarFala("Cla_102X"));
                }

            } else if (key.StartsWith("112X") || key.StartsWith("Cla_112X")) {   //fala X
                if (!eventos_bool[(int)Eventos.Tempo_112]) {
                    // Random wait between 180 and 240 s. The length is fixed once objetivo is set,
                    // so a resumed wait keeps the length it had.
                    yield return StartCoroutine(EsperarTempoEspecial((int)Eventos.Tempo_112, UnityEngine.Random.Range(180f, 240f)));
                    eventos_bool[(int)Eventos.Tempo_112] = true;
                    StartCoroutine(ChamarFala("Cla_112X"));
                } else {
                    StartCoroutine(ChamarFala("Cla_112X"));
                }

            } else if (key.StartsWith("115X") || key.StartsWith("Cla_115X")) {   //FALA X
                if (!eventos_bool[(int)Eventos.TempoLeve_115]) {
                    yield return StartCoroutine(EsperarTempoEspecial((int)Eventos.TempoLeve_115, 60f));
                    eventos_bool[(int)Eventos.TempoLeve_115] = true;
                    StartCoroutine(ChamarFala("Cla_115X"));
                } else {
                    StartCoroutine(ChamarFala("Cla_115X"));
                }

            } else if (key.StartsWith("120Y") || key.StartsWith("Cla_120Y")) {   //FALA Y AKI
                if (!eventos_bool[(int)Eventos.Tempo_120]) {
                    yield return StartCoroutine(EsperarTempoEspecial((int)Eventos.Tempo_120, 100f));
                    eventos_bool[(int)Eventos.Tempo_120] = true;
                    StartCoroutine(ChamarFala("Cla_120Y"));
                } else {
                    StartCoroutine(ChamarFala("Cla_120Y"));
                }

            } else if (key.StartsWith("15A") || key.StartsWith("Cla_15A")) {     //Resutado
                // 15A and 15B both lead to Cla_15, but each leaves a marker that 24I reads.
                passei25 = true;
                StartCoroutine(ChamarFala("Cla_15"));
            } else if (key.StartsWith("15B") || key.StartsWith("Cla_15B")) {    //resultado
                passei26 = true;
                StartCoroutine(ChamarFala("Cla_15"));
            } else if (key.StartsWith("24I") || key.StartsWith("Cla_24I")) {     //Resultado
                // passei25 is checked before passei26; with neither set the route goes to Cla_30.
                if (passei25) {
                    StartCoroutine(ChamarFala("Cla_24"));
                } else if (passei26) {
                    StartCoroutine(ChamarFala("Cla_27"));
                } else {
                    StartCoroutine(ChamarFala("Cla_30"));
                }
            } else if (key.StartsWith("27I") || key.StartsWith("Cla_27I")) {     //Resultado
                StartCoroutine(ChamarFala("28, 29"));
            } else if (key.StartsWith("74A") || key.StartsWith("Cla_74A")) {     //Resutado
                passei72 = true;
                StartCoroutine(ChamarFala("Cla_74"));
            } else if (key.StartsWith("77I") || key.StartsWith("Cla_77I")) {     //Resultado
                // 77I picks 77,78 when 74A was passed, otherwise 79,80.
                if (passei72) {
                    StartCoroutine(ChamarFala("77, 78"));
                } else {
                    StartCoroutine(ChamarFala("79, 80"));
                }
            } else if (key.StartsWith("60Y") || key.StartsWith("Cla_60Y")) {     //FALA Y
                // Flags a screen glitch plus MusicGlitch(0.8, 4), which is four passes of 0.2 s.
                // The flag is set before the effect, unlike the timed waits, so an effect cut off
                // midway is not played again.
                if (!eventos_bool[(int)Eventos.Buguei60]) {
                    eventos_bool[(int)Eventos.Buguei60] = true;
                    GlitchEffect gl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlitchEffect>();
                    gl.enabled = true;
                    yield return StartCoroutine(MusicGlitch(0.8f, 4));
                    gl.enabled = false;
                    StartCoroutine(ChamarFala("Cla_60Y"));
                } else {
                    StartCoroutine(ChamarFala("Cla_60Y"));
                }

            } else if (key.StartsWith("61Y") || key.StartsWith("Cla_61Y")) {     //FALA Y
                if (!eventos_bool[(int)Eventos.Buguei61]) {
                    eventos_bool[(int)Eventos.Buguei61] = true;
                    GlitchEffect gl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlitchEffect>();
                    gl.enabled = true;
                    yield return StartCoroutine(MusicGlitch(0.8f, 4));
                    gl.enabled = false;
                    buguei61 = true;
                    StartCoroutine(ChamarFala("Cla_61Y"));
                } else {
                    StartCoroutine(ChamarFala("Cla_61Y"));
                }
            } else if (key.StartsWith("105I") || key.StartsWith("Cla_105I")) {     //Resultado
                passei101 = true;
                StartCoroutine(ChamarFala("105, 106"));
            } else if (key.StartsWith("98I") || key.StartsWith("Cla_98I")) {     //Resultado
                // The first and last branches both go to 98,110; only passei96 without passei101
                // leads to 98,109.
                passei103 = true;
                if (passei96 && passei101) {
                    StartCoroutine(ChamarFala("98, 110"));
                } else if (passei96) {
                    StartCoroutine(ChamarFala("98, 109"));
                } else {
                    StartCoroutine(ChamarFala("98, 110"));
                }
            } else if (key.StartsWith("103I") || key.StartsWith("Cla_103I")) {     //Resultado
                // 103I goes to Cla_118X once 98I has set passei103, otherwise to Cla_103.
                if (passei103) {
                    StartCoroutine(ChamarFala("Cla_118X"));
                } else {
                    StartCoroutine(ChamarFala("Cla_103"));
                }

            } else if (key.StartsWith("92X") || key.StartsWith("Cla_92X")) {    //explicar dar o mp3
                // One-option prompt first. Once the player answers, the ForTheWorse track is added
                // to the music player and a fake download is shown, both once; Cla_92X follows
                // either way.
                EnviarOneOpcao("BAIXAR");

                yield return StartCoroutine(CheckBool());

                if (!eventos_bool[(int)Eventos.ForTheWorse]) {
                    mp2.AdicionarUmaMusica(MusicPlayer2.Music.ForTheWorse);
                    mp2.ChecarAdicionarMusicas();
                    messengerMaster.BaixarFake("ForTheWorse", nome);
                    eventos_bool[(int)Eventos.ForTheWorse] = true;
                    StartCoroutine(ChamarFala("Cla_92X"));
                } else {
                    StartCoroutine(ChamarFala("Cla_92X"));
                }

            } else if (key.StartsWith("120I") || key.StartsWith("Cla_120I")) {
                // Raises the glitch intensity from 2 to 12 over eleven MusicGlitch calls of 0.1 s
                // each, then leaves the intensity at 3 with the effect off. It also sets
                // Tempo_120, so the 120Y wait is skipped from then on.
                if (!eventos_bool[(int)Eventos.BugaEVolta]) {
                    //buga e volta
                    GlitchEffect gl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlitchEffect>();
                    gl.enabled = true;
                    gl.intensity = 1f;
                    for (int j = 0; j < 11; j++) {
                        gl.intensity += 1;
                        yield return StartCoroutine(MusicGlitch(0.1f, 1));
                    }
                    gl.intensity = 3f;
                    gl.enabled = false;
                    eventos_bool[(int)Eventos.BugaEVolta] = true;
                    eventos_bool[(int)Eventos.Tempo_120] = true;

                    StartCoroutine(ChamarFala("Cla_132"));
                } else {
                    StartCoroutine(ChamarFala("Cla_132"));
                }
            } else if (key.StartsWith("FIM") || key.StartsWith("Cla_FIM")) {
                // Chapter end: this chat goes offline. A bad-connection canvas is shown once,
                // tracked by CairNet5s, with messengerMaster.ocupado held for 6 s. After a 300 s
                // wait the chat comes back online and ChamarFalaB starts at Cla_B03.
                if (!eventos_bool[(int)Eventos.OFF120]) {
                    messengerMaster.On_Off(eu, false);
                    eventos_bool[(int)Eventos.OFF120] = true;
                }

                bool deuRuim = Load_Save.LoadEventos(Messenger_Master.IntraEventos.CairNet5s);

                if (!deuRuim) {
                    Load_Save.SaveEventos(Messenger_Master.IntraEventos.CairNet5s, true);
                    GameObject canvas = messengerMaster.IntantBadConnection(true);

                    // If IntantBadConnection returns null, PassTime(true) is called again and
                    // again within the same frame until it returns an object; there is no yield
                    // between tries.
                    if (canvas == null) {
                        while (canvas == null) {
                            canvas = messengerMaster.PassTime(true);
                            print("estou tentando .0.");
                        }
                    }

                    messengerMaster.ocupado = true;
                    canvas.GetComponent<Connection_Prefab>().especial = true;

                    yield return new WaitForSeconds(6f);
                    messengerMaster.ocupado = false;
                }

                if (!eventos_bool[(int)Eventos.CAIU2]) {
                    yield return StartCoroutine(EsperarTempoEspecial((int)Eventos.CAIU2, 300f));
                    if (!eventos_bool[(int)Eventos.ONB3]) {
                        messengerMaster.On_Off(eu, true);
                        eventos_bool[(int)Eventos.ONB3] = true;
                    }
                    eventos_bool[(int)Eventos.CAIU2] = true;
                    StartCoroutine(ChamarFalaB("Cla_B03"));
                } else {
                    StartCoroutine(ChamarFalaB("Cla_B03"));
                }
            } else {
                // Unknown special key: it is only logged, no next node starts, and the walk ends
                // here.
                print("alguma coisa deu errada no node " + key);
            }

            // Final scroll to the newest cell. For branches that yielded, it runs only after their
            // waits and effects are over.
            MCC.scroller.ReloadData(0f, true);
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 1, 1f, 1f, true, EnhancedScroller.TweenType.immediate, 0f);
        }
    }

    /// <summary>
    /// Second chapter. It walks the same way as ChamarFala, but with the five-character prefix
    /// Cla_B (hence Remove(0, 5)) and its own special keys.
    /// </summary>
    public IEnumerator ChamarFalaB(string key) {

        //clarie Mandar mensagem
        key = Regex.Replace(key, @"\s+", string.Empty);

        print(key + " <-- clab");

        int qualFala = key.Count(v => v == ',');

        if (qualFala == 0) {
            //tira caso eu coloque um cla para o codigo por engano.
            if (key.StartsWith("Cla_BCla")) {
                key = key.Remove(0, 5);
            }

            if (LC.ling == LC.Linguas.pt) {
                falaTemp = LC.Pt[key];
            } else {
                falaTemp = LC.En[key];
            }

            int size = falaTemp.GetLength(0) - 1;
            string FalaCuston = falaTemp[size];

            //Checa se existe algo depois da virgula, para ter certeza que o numero é sobre a construção de novas falas.
            if (FalaCuston.Count(v => v == ',') == 0) {
                if (FalaCuston.Length == 1) {
                    FalaCuston = "0" + FalaCuston;
                }
                FalaCuston = "Cla_B" + FalaCuston;
            }
            EnviarFala(key);

            yield return StartCoroutine(CheckBool());

            //escreve
            //espera
            StartCoroutine(ChamarFalaB(FalaCuston));
        } else if (qualFala == 1) {
            if (key.StartsWith("Cla_B")) {
                key = key.Remove(0, 5);
            }
            string[] nodes = key.Split(',');
            if (nodes[0].Length == 1) {
                nodes[0] = "0" + nodes[0];
            }
            if (nodes[1].Length == 1) {
                nodes[1] = "0" + nodes[1];
            }
            nodes[0] = "Cla_B" + nodes[0];
            nodes[1] = "Cla_B" + nodes[1];
            print(nodes[0] + nodes[1]);

            //chama a opção
            EnviarOpcao(nodes[0], nodes[1]);


            yield return StartCoroutine(CheckBool());

            string proxima = escolhaFinal[1];
            if (proxima.Length == 1) {
                proxima = "0" + proxima;
            }
            StartCoroutine(ChamarFalaB("Cla_B" + proxima));

        } else {

            MCC.scroller.ReloadData(0f, true);
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 1, 1f, 1f, true, EnhancedScroller.TweenType.immediate, 0f);
            //termina mandar mensagem da clarie

            Escrevendo(false);

            //primairo bug depois de responder a primeira msg dwa clarire
            if (key.StartsWith("B6") || key.StartsWith("Cla_BB6")) {
                // Same glitch pattern as the first chapter's 60Y, with its own flag, before
                // Cla_B06.
                if (!eventos_bool[(int)Eventos.BugueiB6]) {
                    eventos_bool[(int)Eventos.BugueiB6] = true;
                    GlitchEffect gl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlitchEffect>();
                    gl.enabled = true;
                    yield return StartCoroutine(MusicGlitch(0.8f, 4));
                    gl.enabled = false;
                    StartCoroutine(ChamarFalaB("Cla_B06"));
                } else {
                    StartCoroutine(ChamarFalaB("Cla_B06"));
                }
            } else if (key.StartsWith("B7") || key.StartsWith("Cla_BB7")) {
                if (!eventos_bool[(int)Eventos.BugueiB7]) {
                    eventos_bool[(int)Eventos.BugueiB7] = true;
                    GlitchEffect gl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlitchEffect>();
                    gl.enabled = true;
                    yield return StartCoroutine(MusicGlitch(0.8f, 4));
                    gl.enabled = false;
                    StartCoroutine(ChamarFalaB("Cla_B07"));
                } else {
                    StartCoroutine(ChamarFalaB("Cla_B07"));
                }
            } else if (key.StartsWith("B47") || key.StartsWith("Cla_BB47")) {     //fala x
                // B47 must be tested before B4, because B47 also starts with B4.
                if (!eventos_bool[(int)Eventos.Tempo_B43]) {
                    yield return StartCoroutine(EsperarTempoEspecial((int)Eventos.Tempo_B43, 120f));
                    eventos_bool[(int)Eventos.Tempo_B43] = true;
                    StartCoroutine(ChamarFalaB("Cla_B47"));
                } else {
                    StartCoroutine(ChamarFalaB("Cla_B47"));
                }
            } else if (key.StartsWith("B4") || key.StartsWith("Cla_BB4")) {    //explicar dar o mp3
                // Once the prompt is answered, the aaa item is added through File_Master and a
                // fake aaa.mp3 download is shown, both once; the choice 4,5 follows.
                EnviarOneOpcao("BAIXAR");

                yield return StartCoroutine(CheckBool());

                if (!eventos_bool[(int)Eventos.MusicaCagada]) {
                    File_Master Fl = GameObject.FindGameObjectWithTag("File_image").GetComponent<File_Master>();
                    Fl.AdicionarItem(File_Master.File.aaa);
                    messengerMaster.BaixarFake("aaa.mp3", nome);
                    eventos_bool[(int)Eventos.MusicaCagada] = true;
                    StartCoroutine(ChamarFalaB("4, 5"));
                } else {
                    StartCoroutine(ChamarFalaB("4, 5"));
                }
            } else if (key.StartsWith("B9") || key.StartsWith("Cla_BB9")) {    //mandar video
                EnviarOneOpcao("BAIXAR");

                yield return StartCoroutine(CheckBool());

                // Adds the n1 item and a fake N1.mp4 download once, after the prompt is answered;
                // the choice 9,10 follows.
                if (!eventos_bool[(int)Eventos.EnviarVideo1]) {
                    File_Master Fl = GameObject.FindGameObjectWithTag("File_image").GetComponent<File_Master>();
                    Fl.AdicionarItem(File_Master.File.n1);
                    messengerMaster.BaixarFake("N1.mp4", nome);
                    eventos_bool[(int)Eventos.EnviarVideo1] = true;
                    StartCoroutine(ChamarFalaB("9, 10"));
                } else {
                    StartCoroutine(ChamarFalaB("9, 10"));
                }
            } else if (key.StartsWith("B114") || key.StartsWith("Cla_BB114")) {     //Resultado
                passei109B = true;
                StartCoroutine(ChamarFalaB("Cla_B114"));
            } else if (key.StartsWith("B105") || key.StartsWith("Cla_BB105")) {     //Resultado
                passei97B = true;
                StartCoroutine(ChamarFalaB("Cla_B105"));
            } else if (key.StartsWith("B119") || key.StartsWith("Cla_BB119")) {     //Resultado
                passei114B = true;
                // B119 picks 119,120 when B114 has set passei109B, otherwise 121,120.
                if (passei109B) {
                    StartCoroutine(ChamarFalaB("119, 120"));
                } else {
                    StartCoroutine(ChamarFalaB("121, 120"));
                }

            } else if (key.StartsWith("B136") || key.StartsWith("Cla_BB136")) {     //Resultado
                passei131B = true;
                StartCoroutine(ChamarFalaB("136, 133"));
            } else if (key.StartsWith("B145") || key.StartsWith("Cla_BB145")) {     //Resultado
                // B145, B153, B156 and B150 each pick among three follow-ups by the same rule:
                // passei114B first, then passei131B, else a default.
                if (passei114B) {
                    StartCoroutine(ChamarFalaB("Cla_B145"));
                } else if (passei131B) {
                    StartCoroutine(ChamarFalaB("Cla_B147"));
                } else {
                    StartCoroutine(ChamarFalaB("Cla_B146"));
                }

            } else if (key.StartsWith("B153") || key.StartsWith("Cla_BB153")) {     //Resultado
                if (passei114B) {
                    StartCoroutine(ChamarFalaB("Cla_B153"));
                } else if (passei131B) {
                    StartCoroutine(ChamarFalaB("Cla_B155"));
                } else {
                    StartCoroutine(ChamarFalaB("Cla_B154"));
                }

            } else if (key.StartsWith("B156") || key.StartsWith("Cla_BB156")) {     //Resultado
                if (passei114B) {
                    StartCoroutine(ChamarFalaB("Cla_B156"));
                } else if (passei131B) {
                    StartCoroutine(ChamarFalaB("Cla_B138"));
                } else {
                    StartCoroutine(ChamarFalaB("Cla_B154"));
                }

            } else if (key.StartsWith("B150") || key.StartsWith("Cla_BB150")) {     //Resultado
                if (passei114B) {
                    StartCoroutine(ChamarFalaB("Cla_B150"));
                } else if (passei131B) {
                    StartCoroutine(ChamarFalaB("Cla_B152"));
                } else {
                    StartCoroutine(ChamarFalaB("Cla_B151"));
                }

            } else if (key.StartsWith("TempoB") || key.StartsWith("Cla_BTempoB")) {
                // Calls Clock.Help once, then runs a one-shot 450 s wait and saves
                // ClarieTempoFinalB. The third chapter starts at Cla_C02 only if RoryFinal1 is
                // already saved; otherwise this walk starts no further node.
                if (!eventos_bool[(int)Eventos.HelpC58]) {
                    eventos_bool[(int)Eventos.HelpC58] = true;
                    GameObject.FindGameObjectWithTag("Clock").GetComponent<Clock>().Help();
                }

                if (!eventos_bool[(int)Eventos.Tempo_FIMB]) {
                    yield return StartCoroutine(EsperarTempoEspecial((int)Eventos.Tempo_FIMB, 450f));
                    eventos_bool[(int)Eventos.Tempo_FIMB] = true;
                    Load_Save.SaveEventos(Messenger_Master.IntraEventos.ClarieTempoFinalB, true);
                    if (Load_Save.LoadEventos(Messenger_Master.IntraEventos.RoryFinal1)) {
                        StartCoroutine(ChamarFalaC("Cla_C02"));
                    }
                } else {
                    if (Load_Save.LoadEventos(Messenger_Master.IntraEventos.RoryFinal1)) {
                        StartCoroutine(ChamarFalaC("Cla_C02"));
                    }
                }
            } else {
                print("alguma coisa deu errada no node " + key);
            }

            MCC.scroller.ReloadData(0f, true);
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 1, 1f, 1f, true, EnhancedScroller.TweenType.immediate, 0f);
        }
    }

    /// <summary>
    /// Third chapter, with prefix Cla_C. Unlike the other chapters, its special branch reloads the
    /// scroller only after the branch has run, not before.
    /// </summary>
    public IEnumerator ChamarFalaC(string key) {

        //clarie Mandar mensagem
        key = Regex.Replace(key, @"\s+", string.Empty);

        print(key + " <-- clac");

        int qualFala = key.Count(v => v == ',');

        if (qualFala == 0) {

            //tira caso eu coloque um cla para o codigo por engano.
            if (key.StartsWith("Cla_CCla")) {
                key = key.Remove(0, 5);
            }

            if (LC.ling == LC.Linguas.pt) {
                falaTemp = LC.Pt[key];
            } else {
                falaTemp = LC.En[key];
            }

            int size = falaTemp.GetLength(0) - 1;
            string FalaCuston = falaTemp[size];

            //Checa se existe algo depois da virgula, para ter certeza que o numero é sobre a construção de novas falas.
            if (FalaCuston.Count(v => v == ',') == 0) {
                if (FalaCuston.Length == 1) {
                    FalaCuston = "0" + FalaCuston;
                }
                FalaCuston = "Cla_C" + FalaCuston;
            }
            EnviarFala(key);

            yield return StartCoroutine(CheckBool());

            //escreve
            //espera
            StartCoroutine(ChamarFalaC(FalaCuston));
        } else if (qualFala == 1) {
            if (key.StartsWith("Cla_C")) {
                key = key.Remove(0, 5);
            }
            string[] nodes = key.Split(',');
            if (nodes[0].Length == 1) {
                nodes[0] = "0" + nodes[0];
            }
            if (nodes[1].Length == 1) {
                nodes[1] = "0" + nodes[1];
            }
            nodes[0] = "Cla_C" + nodes[0];
            nodes[1] = "Cla_C" + nodes[1];
            print(nodes[0] + nodes[1]);

            //chama a opção
            EnviarOpcao(nodes[0], nodes[1]);

            yield return StartCoroutine(CheckBool());

            string proxima = escolhaFinal[1];
            if (proxima.Length == 1) {
                proxima = "0" + proxima;
            }
            StartCoroutine(ChamarFalaC("Cla_C" + proxima));

        } else {

            //termina mandar mensagem da clarie

            Escrevendo(false);
            // C63 must be tested before C6, because C63 also starts with C6. It sends Rory's
            // Ror_122 once, enables the cutscene once and takes this chat offline. It then
            // branches on saved events: fimMad goes through a one-option prompt to Cla_C65,
            // LigouErgencia to Cla_C78, and TallQueroContinuar to the fifth chapter at Cla_E01;
            // with none of them saved, no node starts.
            if (key.StartsWith("C63") || key.StartsWith("Cla_CC63")) {
                if (!Load_Save.LoadEventos(Messenger_Master.IntraEventos.ClarieFinal1)) {
                    Load_Save.SaveEventos(Messenger_Master.IntraEventos.ClarieFinal1, true);
                    messengerMaster.MandarMensagem(Messenger_Master.Usuarios.Rory, "Ror_122", string.Empty, true, true, "Ror_123");
                }

                if (!eventos_bool[(int)Eventos.Cut]) {
                    CUT.enabled = true;
                    eventos_bool[(int)Eventos.Cut] = true;
                }

                if (!eventos_bool[(int)Eventos.OFFC62]) {
                    messengerMaster.On_Off(eu, false);
                    eventos_bool[(int)Eventos.OFFC62] = true;
                }


                if (Load_Save.LoadEventos(Messenger_Master.IntraEventos.fimMad)) {
                    if (!eventos_bool[(int)Eventos.ONC62]) {
                        messengerMaster.On_Off(eu, true);
                        eventos_bool[(int)Eventos.ONC62] = true;
                    }
                    EnviarOneOpcao("Cla_C63");

                    yield return StartCoroutine(CheckBool());

                    StartCoroutine(ChamarFalaC("Cla_C65"));


                } else {
                    if (Load_Save.LoadEventos(Messenger_Master.IntraEventos.LigouErgencia)) {
                        StartCoroutine(ChamarFalaC("Cla_C78"));

                    } else if (Load_Save.LoadEventos(Messenger_Master.IntraEventos.TallQueroContinuar)) {

                        StartCoroutine(ChamarFalaE("Cla_E01"));
                    }
                }

            } else if (key.StartsWith("C6") || key.StartsWith("Cla_CC6")) {     //fala x
                // 30 s is under 60, so only the per-frame skip check can shorten this wait.
                if (!eventos_bool[(int)Eventos.TempoC6]) {
                    yield return StartCoroutine(EsperarTempoEspecial((int)Eventos.TempoC6, 30f));
                    eventos_bool[(int)Eventos.TempoC6] = true;
                    StartCoroutine(ChamarFalaC("Cla_C06X"));
                } else {
                    StartCoroutine(ChamarFalaC("Cla_C06X"));
                }
            } else if (key.StartsWith("C40") || key.StartsWith("Cla_CC40")) {     //fala x
                if (!eventos_bool[(int)Eventos.TempoC39]) {
                    yield return StartCoroutine(EsperarTempoEspecial((int)Eventos.TempoC39, 180f));
                    eventos_bool[(int)Eventos.TempoC39] = true;
                    StartCoroutine(ChamarFalaC("Cla_C40"));
                } else {
                    StartCoroutine(ChamarFalaC("Cla_C40"));
                }
            } else if (key.StartsWith("C19") || key.StartsWith("Cla_CC19")) {     //fala x
                if (!eventos_bool[(int)Eventos.BugueiC19]) {
                    eventos_bool[(int)Eventos.BugueiC19] = true;
                    GlitchEffect gl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlitchEffect>();
                    gl.enabled = true;
                    yield return StartCoroutine(MusicGlitch(0.8f, 4));
                    gl.enabled = false;
                    StartCoroutine(ChamarFalaC("Cla_C19X"));
                } else {
                    StartCoroutine(ChamarFalaC("Cla_C19X"));
                }
            } else if (key.StartsWith("C47") || key.StartsWith("Cla_CC47")) {    //fala x
                // C47 and C48 share one flag, so whichever of them comes first plays the glitch
                // and the other goes straight on.
                if (!eventos_bool[(int)Eventos.BugueiC47_48]) {
                    eventos_bool[(int)Eventos.BugueiC47_48] = true;
                    GlitchEffect gl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlitchEffect>();
                    gl.enabled = true;
                    yield return StartCoroutine(MusicGlitch(0.8f, 4));
                    gl.enabled = false;
                    StartCoroutine(ChamarFalaC("Cla_C47"));
                } else {
                    StartCoroutine(ChamarFalaC("Cla_C47"));
                }
            } else if (key.StartsWith("C48") || key.StartsWith("Cla_CC48")) { //fala x
                if (!eventos_bool[(int)Eventos.BugueiC47_48]) {
                    eventos_bool[(int)Eventos.BugueiC47_48] = true;
                    GlitchEffect gl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlitchEffect>();
                    gl.enabled = true;
                    yield return StartCoroutine(MusicGlitch(0.8f, 4));
                    gl.enabled = false;
                    StartCoroutine(ChamarFalaC("Cla_C48"));
                } else {
                    StartCoroutine(ChamarFalaC("Cla_C48"));
                }
            } else if (key.StartsWith("C53A") || key.StartsWith("Cla_CC53A")) {     //Resutado
                passei49C = true;
                StartCoroutine(ChamarFalaC("Cla_C53"));

            } else if (key.StartsWith("C58") || key.StartsWith("Cla_CC58")) {     //FALAR
                StartCoroutine(ChamarFalaC("Cla_C58"));

            } else if (key.StartsWith("C11") || key.StartsWith("Cla_CC11")) {     //FALAR
                // Reads passei89 from the first chapter and passei97B from the second, which are
                // set again on each load only because the replay walks those chapters first.
                if (passei89 && passei97B) {
                    StartCoroutine(ChamarFalaC("Cla_C12"));
                } else {
                    StartCoroutine(ChamarFalaC("Cla_C11"));
                }

            } else if (key.StartsWith("78X") || key.StartsWith("Cla_C78X")) {     //FALAR X - parte final - Desce
                // Takes this chat offline and sends Rory's Ror_181 once; that once is tracked in
                // Load_Save, not in eventos_bool. The chat comes back online only on the
                // LigouErgencia or TallQueroContinuar route, and otherwise no node starts.
                if (!eventos_bool[(int)Eventos.OFF7X]) {
                    messengerMaster.On_Off(eu, false);
                    eventos_bool[(int)Eventos.OFF7X] = true;
                }

                if (!Load_Save.LoadEventos(Messenger_Master.IntraEventos.Chamar181Ror)) {
                    Load_Save.SaveEventos(Messenger_Master.IntraEventos.Chamar181Ror, true);                    
                    messengerMaster.MandarMensagem(Messenger_Master.Usuarios.Rory, "Ror_181");
                }

                if (Load_Save.LoadEventos(Messenger_Master.IntraEventos.LigouErgencia)) {
                    if (!eventos_bool[(int)Eventos.OFF78]) {
                        messengerMaster.On_Off(eu, true);
                        eventos_bool[(int)Eventos.OFF78] = true;
                    }

                    StartCoroutine(ChamarFalaC("Cla_C78"));

                } else if (Load_Save.LoadEventos(Messenger_Master.IntraEventos.TallQueroContinuar)) {
                    if (!eventos_bool[(int)Eventos.OFF78]) {
                        messengerMaster.On_Off(eu, true);
                        eventos_bool[(int)Eventos.OFF78] = true;
                    }

                    StartCoroutine(ChamarFalaE("Cla_E01"));
                }


            } else if (key.StartsWith("90X") || key.StartsWith("Cla_C90X")) {     //FALAR X
                // Moves to the fourth chapter with the choice 2,3.
                StartCoroutine(ChamarFalaD("2, 3"));

            } else {
                print("alguma coisa deu errada no node " + key);
            }

            MCC.scroller.ReloadData(0f, true);
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 1, 1f, 1f, true, EnhancedScroller.TweenType.immediate, 0f);
        }
    }

    /// <summary>
    /// Fourth chapter, with prefix Cla_D; it ends the story through 13X and FIM.
    /// </summary>
    public IEnumerator ChamarFalaD(string key) {

        //clarie Mandar mensagem
        key = Regex.Replace(key, @"\s+", string.Empty);

        print(key + " <-- clac");

        int qualFala = key.Count(v => v == ',');

        if (qualFala == 0) {
            //tira caso eu coloque um cla para o codigo por engano.
            if (key.StartsWith("Cla_DCla")) {
                key = key.Remove(0, 5);
            }

            if (LC.ling == LC.Linguas.pt) {
                falaTemp = LC.Pt[key];
            } else {
                falaTemp = LC.En[key];
            }

            int size = falaTemp.GetLength(0) - 1;
            string FalaCuston = falaTemp[size];

            //Checa se existe algo depois da virgula, para ter certeza que o numero é sobre a construção de novas falas.
            if (FalaCuston.Count(v => v == ',') == 0) {
                if (FalaCuston.Length == 1) {
                    FalaCuston = "0" + FalaCuston;
                }
                FalaCuston = "Cla_D" + FalaCuston;
            }
            EnviarFala(key);

            yield return StartCoroutine(CheckBool());

            //escreve
            //espera
            StartCoroutine(ChamarFalaD(FalaCuston));
        } else if (qualFala == 1) {
            if (key.StartsWith("Cla_D")) {
                key = key.Remove(0, 5);
            }
            string[] nodes = key.Split(',');
            if (nodes[0].Length == 1) {
                nodes[0] = "0" + nodes[0];
            }
            if (nodes[1].Length == 1) {
                nodes[1] = "0" + nodes[1];
            }
            nodes[0] = "Cla_D" + nodes[0];
            nodes[1] = "Cla_D" + nodes[1];
            print(nodes[0] + nodes[1]);

            //chama a opção
            EnviarOpcao(nodes[0], nodes[1]);


            yield return StartCoroutine(CheckBool());

            string proxima = escolhaFinal[1];
            if (proxima.Length == 1) {
                proxima = "0" + proxima;
            }
            StartCoroutine(ChamarFalaD("Cla_D" + proxima));

        } else {

            MCC.scroller.ReloadData(0f, true);
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 1, 1f, 1f, true, EnhancedScroller.TweenType.immediate, 0f);

            Escrevendo(false);
            if (key.StartsWith("13X") || key.StartsWith("Cla_D13X")) {     //FALA X
                EnviarOneOpcao("Cla_D13");
                yield return StartCoroutine(CheckBool());
                // FIM,, has two commas, so the next call handles it as a special key.
                StartCoroutine(ChamarFalaD("FIM,,"));

            } else if (key.StartsWith("FIM") || key.StartsWith("Cla_DFIM")) {
                if (!eventos_bool[(int)Eventos.OFFFIM]) {
                    messengerMaster.On_Off(eu, false);
                    eventos_bool[(int)Eventos.OFFFIM] = true;
                }

                // Ending shared with ChamarFalaE through the OFFFIM and FIM flags, so only the
                // first ending reached plays. It shows row 0 of LC.OFim for the current language
                // and runs a 2.5 s glitch in ten 0.25 s passes, then enables TheEnd.
                if (!eventos_bool[(int)Eventos.FIM]) {

                    GlitchEffect gl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlitchEffect>();

                    TheEnd end = GameObject.FindGameObjectWithTag("EventS").GetComponent<TheEnd>();
                    end.final.text = LC.OFim[(int)LC.ling, 0];
                    gl.enabled = true;
                    gl.intensity = 4F;
                    yield return StartCoroutine(MusicGlitch(2.5f, 10));
                    end.enabled = true;
                    gl.enabled = false;
                    eventos_bool[(int)Eventos.FIM] = true;
                }

                // Writes 1 into the current slot without advancing progressSave or calling
                // PartialSave, so the value is stored at the next Save.
                cla_path[progressSave] = 1;
            } else {
                print("alguma coisa deu errada no node " + key);
            }

            MCC.scroller.ReloadData(0f, true);
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 1, 1f, 1f, true, EnhancedScroller.TweenType.immediate, 0f);
        }
    }

    /// <summary>
    /// Fifth chapter, with prefix Cla_E; it ends on its own FIM, which writes 0 where the fourth
    /// chapter writes 1.
    /// </summary>
    public IEnumerator ChamarFalaE(string key) {

        //clarie Mandar mensagem
        key = Regex.Replace(key, @"\s+", string.Empty);

        print(key + " <-- clac");

        int qualFala = key.Count(v => v == ',');

        if (qualFala == 0) {
            //tira caso eu coloque um cla para o codigo por engano.
            if (key.StartsWith("Cla_ECla")) {
                key = key.Remove(0, 5);
            }

            if (LC.ling == LC.Linguas.pt) {
                falaTemp = LC.Pt[key];
            } else {
                falaTemp = LC.En[key];
            }

            int size = falaTemp.GetLength(0) - 1;
            string FalaCuston = falaTemp[size];

            //Checa se existe algo depois da virgula, para ter certeza que o numero é sobre a construção de novas falas.
            if (FalaCuston.Count(v => v == ',') == 0) {
                if (FalaCuston.Length == 1) {
                    FalaCuston = "0" + FalaCuston;
                }
                FalaCuston = "Cla_E" + FalaCuston;
            }
            EnviarFala(key);

            yield return StartCoroutine(CheckBool());

            //escreve
            //espera
            StartCoroutine(ChamarFalaE(FalaCuston));
        } else if (qualFala == 1) {
            if (key.StartsWith("Cla_E")) {
                key = key.Remove(0, 5);
            }
            string[] nodes = key.Split(',');
            if (nodes[0].Length == 1) {
                nodes[0] = "0" + nodes[0];
            }
            if (nodes[1].Length == 1) {
                nodes[1] = "0" + nodes[1];
            }
            nodes[0] = "Cla_E" + nodes[0];
            nodes[1] = "Cla_E" + nodes[1];
            print(nodes[0] + nodes[1]);

            //chama a opção
            EnviarOpcao(nodes[0], nodes[1]);

            yield return StartCoroutine(CheckBool());

            string proxima = escolhaFinal[1];
            if (proxima.Length == 1) {
                proxima = "0" + proxima;
            }
            StartCoroutine(ChamarFalaE("Cla_E" + proxima));

        } else {

            MCC.scroller.ReloadData(0f, true);
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 1, 1f, 1f, true, EnhancedScroller.TweenType.immediate, 0f);

            //termina mandar mensagem da clarie

            Escrevendo(false);

            if (key.StartsWith("E25") || key.StartsWith("Cla_EE25")) {
                // Fisheye stretch on X only, then a one-option prompt, then the ending.
                if (!eventos_bool[(int)Eventos.BugueiE_22_final]) {
                    yield return StartCoroutine(FishEyeBug(true));
                    eventos_bool[(int)Eventos.BugueiE_22_final] = true;
                    EnviarOneOpcao("Cla_E25");
                    yield return StartCoroutine(CheckBool());
                    StartCoroutine(ChamarFalaE("FIM,,"));
                } else {
                    EnviarOneOpcao("Cla_E25");
                    yield return StartCoroutine(CheckBool());
                    StartCoroutine(ChamarFalaE("FIM,,"));
                }
            } else if (key.StartsWith("E20") || key.StartsWith("Cla_EE20")) {     //fala x
                // Two glitches of 0.5 s, each in two passes, separated by Tempo.M20.
                if (!eventos_bool[(int)Eventos.BugueiE_20_meio]) {
                    GlitchEffect gl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlitchEffect>();
                    gl.enabled = true;
                    yield return StartCoroutine(MusicGlitch(0.5f, 2));
                    gl.enabled = false;
                    yield return Tempo.M20;

                    gl.enabled = true;
                    yield return StartCoroutine(MusicGlitch(0.5f, 2));

                    gl.enabled = false;
                    eventos_bool[(int)Eventos.BugueiE_20_meio] = true;
                    StartCoroutine(ChamarFalaE("Cla_E20X"));
                } else {
                    StartCoroutine(ChamarFalaE("Cla_E20X"));
                }

            } else if (key.StartsWith("E19") || key.StartsWith("Cla_EE19")) {     //fala x
                // Fisheye stretch on Y only, followed by a short 0.2 s glitch.
                if (!eventos_bool[(int)Eventos.BugueiE_19_meio]) {
                    GlitchEffect gl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlitchEffect>();
                    yield return StartCoroutine(FishEyeBug(false, true));
                    yield return Tempo.M10;
                    gl.enabled = true;
                    yield return StartCoroutine(MusicGlitch(0.2f, 1));
                    gl.enabled = false;
                    eventos_bool[(int)Eventos.BugueiE_19_meio] = true;
                    StartCoroutine(ChamarFalaE("Cla_E19X"));
                } else {
                    StartCoroutine(ChamarFalaE("Cla_E19X"));
                }

            } else if (key.StartsWith("E15") || key.StartsWith("Cla_EE15")) {     //fala x
                // Fisheye stretch on both axes and a short glitch, then the choice 15,16.
                if (!eventos_bool[(int)Eventos.BugueiE_13_final]) {
                    GlitchEffect gl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlitchEffect>();
                    yield return StartCoroutine(FishEyeBug(true, true));
                    gl.enabled = true;
                    yield return StartCoroutine(MusicGlitch(0.2f, 1));
                    gl.enabled = false;
                    eventos_bool[(int)Eventos.BugueiE_13_final] = true;
                    StartCoroutine(ChamarFalaE("15,16"));
                } else {
                    StartCoroutine(ChamarFalaE("15,16"));
                }
            } else if (key.StartsWith("E23") || key.StartsWith("Cla_EE23")) {
                // E23 and E24 both lead to Cla_E26 after a one-option prompt.
                EnviarOneOpcao("Cla_E23");
                yield return StartCoroutine(CheckBool());
                StartCoroutine(ChamarFalaE("Cla_E26"));
            } else if (key.StartsWith("E24") || key.StartsWith("Cla_EE24")) {
                EnviarOneOpcao("Cla_E24");
                yield return StartCoroutine(CheckBool());
                StartCoroutine(ChamarFalaE("Cla_E26"));
            } else if (key.StartsWith("FIM") || key.StartsWith("Cla_EFIM")) {
                if (!eventos_bool[(int)Eventos.OFFFIM]) {
                    messengerMaster.On_Off(eu, false);
                    eventos_bool[(int)Eventos.OFFFIM] = true;
                }

                if (!eventos_bool[(int)Eventos.FIM]) {

                    GlitchEffect gl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlitchEffect>();

                    TheEnd end = GameObject.FindGameObjectWithTag("EventS").GetComponent<TheEnd>();
                    // Same ending sequence as the fourth chapter, but with row 1 of LC.OFim.
                    end.final.text = LC.OFim[(int)LC.ling, 1];
                    gl.enabled = true;
                    gl.intensity = 4F;
                    yield return StartCoroutine(MusicGlitch(2.5f, 10));
                    end.enabled = true;
                    gl.enabled = false;

                    eventos_bool[(int)Eventos.FIM] = true;
                }

                cla_path[progressSave] = 0;

            } else {
                print("alguma coisa deu errada no node " + key);
            }

            MCC.scroller.ReloadData(0f, true);
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 1, 1f, 1f, true, EnhancedScroller.TweenType.immediate, 0f);
        }
    }

    void OnEnable() {
        // Every enable starts a new walk, which first loads and then requests Cla_01.
        StartCoroutine(Starting());
    }

    /// <summary>
    /// progressSave and k must be zero before the replay, because the walk reads cla_path from
    /// index 0 again. Load finishes before the first node is requested.
    /// </summary>
    IEnumerator Starting() {
        progressSave = 0;
        k = 0;

        yield return StartCoroutine(Load());

        StartCoroutine(ChamarFala("Cla_01"));
    }

    /// <summary>
    /// On pause, saves the position within the current node (i), with now as the base time for
    /// deadlines, so lines still typing get deadlines for the next load. backButton.Voltar is
    /// called before and after the save when a back button is assigned. On resume, runs
    /// BOA.Barrinha for this object if BOA is set.
    /// </summary>
    public void OnApplicationPause(bool paused) {
        if (paused) {
            if (backButton != null) {
                backButton.Voltar();
            }
            progressSpeak = i;
            inicioFalaDisable = DateTime.Now;
            Save();
            if (backButton != null) {
                backButton.Voltar();
            }
            if (backButton != null) {
                backButton.Voltar();
            }
            if (backButton != null) {
                backButton.Voltar();
            }
        } else {
            if (BOA != null) {
                StartCoroutine(BOA.Barrinha(gameObject, true, 0.2f, true, false));
            }
        }
    }

    //Save para o progressSAVE
    void PartialSave() {
        // Writes only cla_path, right after a choice. Flags, progressSpeak and deadlines wait for
        // the next Save.
        PlayerPrefsX.SetIntArray("cla_path1", cla_path);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Stretches the camera's Fisheye for a moment: a 0.2 s music glitch, then strength 1.5 on the
    /// chosen axes during a 0.5 s glitch in two passes, then both strengths back to 0.05. The
    /// Fisheye's enabled state is read first, and it is disabled afterwards only if it was off
    /// before. Without a Fisheye component only a log line is written.
    /// </summary>
    IEnumerator FishEyeBug(bool x, bool y = false) {
        GlitchEffect gl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlitchEffect>();
        Fisheye fy = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Fisheye>();
        if (fy != null) {
            bool ativo = false;
            if (fy.enabled) {
                ativo = true;
            }
            gl.enabled = true;
            yield return StartCoroutine(MusicGlitch(0.2f, 1));
            if (x) {
                fy.strengthX = 1.5f;
            }

            if (y) {
                fy.strengthY = 1.5f;
            }
            yield return StartCoroutine(MusicGlitch(0.5f, 2));
            fy.strengthX = 0.05f;
            fy.strengthY = 0.05f;
            if (!ativo) {
                fy.enabled = false;
            }
            gl.enabled = false;
        } else {
            print("Fish Eye Não encontrado manoooooo");
        }
    }

    /// <summary>
    /// Splits time evenly over passes, so (0.8, 4) waits 0.2 s per pass. Each pass sets full
    /// distortion, a random pitch between -3 and 3, and flips the volume between 0 and 1.
    /// Afterwards volume 1, pitch 1 and the filter off are restored. The loop's local i hides the
    /// field i, so the line index that Save reads is left unchanged.
    /// </summary>
    IEnumerator MusicGlitch(float time, int passes) {
        time /= passes;
        GameObject evento = GameObject.FindGameObjectWithTag("EventS");
        AudioDistortionFilter distortion = evento.GetComponent<AudioDistortionFilter>();
        AudioSource source = evento.GetComponent<AudioSource>();
        distortion.enabled = true;
        for (int i = 0; i < passes; i++) {
            distortion.distortionLevel = 1f;
            source.pitch = UnityEngine.Random.Range(-3f, 3f);
            if (source.volume == 0) {
                source.volume = 1f;
            } else {
                source.volume = 0f;
            }
            yield return new WaitForSeconds(time);
        }
        source.volume = 1f;
        distortion.enabled = false;
        source.pitch = 1f;
    }
}
