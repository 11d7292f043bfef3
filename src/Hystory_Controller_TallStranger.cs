/*
 * Runs a scripted chat with one contact in a messenger UI. OnEnable loads saved progress, then
 * ChamarFala walks dialogue keys from "Tal_01" onward. A key with no comma is a speech node whose
 * last array element names the next key. A key with one comma is a two-way choice, and a key with
 * two or more commas is an ending handled by prefix. Each step signals completion through keepUp,
 * which CheckBool waits for and clears. tall_path, progressSpeak and objetivoFalaDisable persist
 * in PlayerPrefs, so decided choices and part-sent nodes are replayed instantly on restart.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Hystory_Controller_TallStranger : MonoBehaviour
{
    /// <summary>
    /// Members index eventos_bool; OFF28 is index 0.
    /// </summary>
    public enum Eventos
    {
        OFF28
    }

    //new
    public Text titulo;
    public Tall_MultipleCellsController MCC;
    public LC LC;
    public ScanLine Scan;
    
    /// <summary>
    /// Three objects blinked by Escrever as the typing indicator; Escrevendo(false) touches indices
    /// 0 to 2, so at least three are needed.
    /// </summary>
    public GameObject[] prisma;
    
    int abacate;

    public CloseMessage CloseMessage;
    /// <summary>
    /// text is filled with each line so its rendered line count picks the bubble size; it is not
    /// the visible chat.
    /// </summary>
    public Text text, textTesteDeProgressSpeak;

    /// <summary>
    /// One slot per decision point, indexed by progressSave: -1 means undecided, otherwise the
    /// chosen option (EnviarOpcao treats 0 as the first option and any other value as the second).
    /// A loaded save replaces the array, so its length comes from the saved data.
    /// </summary>
    public int[] tall_path = new int[10];  
    /// <summary>
    /// Flags indexed by Eventos; saved and loaded together with tall_path.
    /// </summary>
    public bool[] eventos_bool = new bool[5];

    public int ling;

    [Header("referencias")]
    public Messenger_Master messengerMaster;
    public GameObject CanvasPai, passTime;
    public Set_TimeSkip timeSkip;
    private string nome = "Tall Stranger";
    private Messenger_Master.Usuarios eu = Messenger_Master.Usuarios.Tall;
    private WaitForSeconds tempo1 = new WaitForSeconds(1.2f);
    private Vector3 longe = new Vector3(0, -2.8f, -50.1f);

    /// <summary>
    ///     CASO NÃO HAJA SAVE, O PROGRESSO COMEÇA DO ZERO, O MESMO SE APLICA PARA OS EVENTOS;
    /// </summary>

    [Header("para fechar esse chat")]
    public GameObject xisinho;
    public BackButton backButton;
    public BarraOpenAll BOA;

    /// <summary>
    /// When the last fade bubble was added; MinValue means none is pending. EnviarFalaTempo2 waits
    /// until 0.7 s have passed since this before adding another message.
    /// </summary>
    private DateTime quandoMandouMensagem = DateTime.MinValue, tempoDoFade, agora;

    /// <summary>
    /// While true, the last entry in MCC._data is a fade bubble for precisaDeletarOUltimo with
    /// qualPrecisaSerDeletado lines. Before the next message it is swapped for the plain
    /// MessageData of the same size.
    /// </summary>
    private bool precisodeletarultimo = false;
    private string precisaDeletarOUltimo;

    private int qualPrecisaSerDeletado;

    /// <summary>
    /// Marks that the name-based fade swap in EnviarFalaTempo2 has run; EnviarOpcao clears it for
    /// the next choice round.
    /// </summary>
    private bool jadeu = false;

    /// <summary>
    /// Array of the chosen option: element 0 is the shown text and element 1 the next node number
    /// read by ChamarFala.
    /// </summary>
    private string[] escolhaFinal;

    /// <summary>
    /// The children of its first child are checked by name to detect a fade bubble still on screen.
    /// </summary>
    public GameObject padastro;

    public bool isWriting;

    /// <summary>
    /// Index of the current decision point in tall_path; reset to 0 at start and advanced once per
    /// choice node.
    /// </summary>
    public int progressSave;
    private int temp;


    /// new
    public bool keepUp = false;

    /// <summary>
    /// Restores the decision history and flags only when a saved path exists; otherwise it resets
    /// them. progressSpeak is the number of lines of the current node already shown before the last
    /// save. The date-time load is yielded so all state is ready before Starting calls ChamarFala.
    /// </summary>
    private IEnumerator Load()
    {
        if (PlayerPrefs.HasKey("tall_path1"))
        {
            tall_path = PlayerPrefsX.GetIntArray("tall_path1");
            eventos_bool = PlayerPrefsX.GetBoolArray("tall_eventos_bool1");
        }
        else
        {
            InicializarVariaveisPelaPrimeiraVez();
        }

        if (PlayerPrefs.HasKey("tall_progressSpeak1"))
        {
            progressSpeak = PlayerPrefs.GetInt("tall_progressSpeak1");
            print(progressSpeak);
        }
        else
        {
            progressSpeak = 0;
            print(progressSpeak);
        }

        yield return StartCoroutine(LoadDateTime());
    }

    /// <summary>
    /// CalcularTempoTotal runs first and reschedules deadlines for lines i to sizeA-1 from
    /// inicioFalaDisable, which callers set to now just before. Before any node has run, sizeA and
    /// i are both 0, so no line is scheduled and only SaveDateTime runs.
    /// </summary>
    public void Save()
    {
        CalcularTempoTotal(sizeA, i);
        PlayerPrefsX.SetIntArray("tall_path1", tall_path);
        PlayerPrefsX.SetBoolArray("tall_eventos_bool1", eventos_bool);
        PlayerPrefs.SetInt("tall_progressSpeak1", progressSpeak);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// End of a pending long wait in EsperarTempoEspecial. MaxValue means none is pending; it is
    /// persisted so the wait survives a restart.
    /// </summary>
    public System.DateTime objetivo = System.DateTime.MaxValue;
    /// <summary>
    /// Per-line deadline within the current node: a line whose deadline has passed counts as
    /// delivered while the app was away and is shown without delay. MaxValue means not due. The
    /// static MAXTEMPO is set before instance initializers run, so the length is 20, and a node may
    /// send at most 20 lines.
    /// </summary>
    public System.DateTime[] objetivoFalaDisable = new System.DateTime[MAXTEMPO];
    private static int MAXTEMPO = 20;

    /// <summary>
    /// Reference instant from which CalcularTempoTotal schedules the line deadlines; set to now on
    /// pause or language switch.
    /// </summary>
    public DateTime inicioFalaDisable; 

    /// <summary>
    /// Each DateTime is stored as its ToBinary Int64 in string form. Unset MinValue slots become
    /// MaxValue first, because MinValue &lt;= Now would mark the line as already due after loading.
    /// </summary>
    private void SaveDateTime()
    {
        PlayerPrefs.SetString("tall_objetivo", objetivo.ToBinary().ToString());
        PlayerPrefs.SetString("tall_inicioFalaDisable", inicioFalaDisable.ToBinary().ToString());
        for (int i = 0; i < MAXTEMPO; i++)
        {
	    if (objetivoFalaDisable[i] == DateTime.MinValue)
	    {
		objetivoFalaDisable[i] = DateTime.MaxValue;
	    }
            PlayerPrefs.SetString("tall_objetivoFalaDisable" + i, objetivoFalaDisable[i].ToBinary().ToString());
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The 20 per-line keys are read only when tall_objetivo exists, since SaveDateTime writes them
    /// all together. Without a save, every deadline is MaxValue, so no line counts as due.
    /// </summary>
    private IEnumerator LoadDateTime()
    {

        if (PlayerPrefs.HasKey("tall_objetivo"))
        {
            objetivo = DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString("tall_objetivo")));
            for (int i = 0; i < MAXTEMPO; i++)
            {
                objetivoFalaDisable[i] = DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString("tall_objetivoFalaDisable" + i)));
            }
            yield return null;
        }
        else
        {
            objetivoFalaDisable.Fill(DateTime.MaxValue);
        }
    }

    /// <summary>
    /// Marks every decision point as undecided and clears the deadlines. The loop tests index 5, so
    /// tall_path needs more than five entries.
    /// </summary>
    private void InicializarVariaveisPelaPrimeiraVez()
    {
        while (tall_path[5] != -1)
        {
            tall_path.Fill(-1);
        }
        objetivoFalaDisable.Fill(DateTime.MaxValue);
    }

    /// <summary>
    /// When time skipping is allowed and the wait is at least 60 s, messengerMaster.PassTime
    /// replaces the wait. Otherwise a notification with id+1500 is scheduled and the coroutine
    /// polls every frame until objetivo, then clears it and cancels the notification.
    /// </summary>
    private IEnumerator EsperarTempoEspecial(int id, float time)
    {
        if (timeSkip.PodePularTempo() && time >= 60)
        {
            messengerMaster.PassTime();
        }
        else
        {
            id += 1500;
            if (LC.ling == LC.Linguas.pt)
            {
                LocalNotification.SendNotification(id, (long)time, "Nova Mensagem", "Nova mensagem de Tall-stranger", new Color(0.2431f, 0.3215f, 0.2588f, 0));
            }
            else
            {
                LocalNotification.SendNotification(id, (long)time, "New message", "New message from Tall-stranger", new Color(0.2431f, 0.3215f, 0.2588f, 0));
            }

            // The target is set only when none is pending, so a resumed wait keeps its original
            // end. time is in seconds and converted to minutes, for example 120 → 2 minutes from
            // now.
            if (objetivo == DateTime.MaxValue)
            {
                time /= 60;
                objetivo = System.DateTime.Now.AddMinutes(time);
            }

            while (System.DateTime.Now <= objetivo)
            {
                yield return null;
            }

            objetivo = DateTime.MaxValue;
            LocalNotification.CancelNotification(id);
        }
    }

    //new
    public void EnviarFala(string Key)
    {
        // Picks the Portuguese or English line array for the key and stores it in falaTemp, which
        // Save later uses to reschedule. The sender is started but not awaited; completion arrives
        // through keepUp.
        if (LC.ling == LC.Linguas.pt)
        {
            falaTemp = LC.Pt[Key];
        }
        else
        {
            falaTemp = LC.En[Key];
        }

        StartCoroutine(EnviarFalaTempo1(falaTemp));
    }
    
    /// <summary>
    /// i is the index of the line being sent and is shared with Save and OnApplicationPause to
    /// record the position. sizeA is the count of sendable lines.
    /// </summary>
    public int progressSpeak, i;
    public string[] falaTemp;
    private int sizeA;
    private bool salvo;

    private IEnumerator EnviarFalaTempo1(string[] fala)
    {
        // The final element holds the next key, so it is excluded. For example, a 4-element array
        // sends indices 0–2 and sizeA is 3.
        sizeA = (fala.GetLength(0) - 1);

        i = 0;
        while (i < sizeA)
        {
            if (fala[i] != null)
            {
                
        
                // A line whose saved deadline has passed is sent as already delivered, with no
                // typing delay.
                if(objetivoFalaDisable[i] <= DateTime.Now)
                {
                    yield return StartCoroutine(EnviarFalaTempo2(fala[i], true));
                }
                else
                {
                    yield return StartCoroutine(EnviarFalaTempo2(fala[i]));
                }
                
            }
            // The slot is cleared after use so the next node does not inherit a stale deadline.
            objetivoFalaDisable[i] = DateTime.MaxValue;
            i++;
        }

        // The 1.2 s pause happens only when this decision point is undecided; replayed history
        // advances at once.
        if (tall_path[progressSave] == -1)
        {
            yield return tempo1;
        }

        keepUp = true;
    }

    private void ResetTempo()
    {
        objetivoFalaDisable.Fill(DateTime.MaxValue);
    }

    /// <summary>
    /// Assigns deadlines for lines j to sizeAr-1, all measured from the same start rather than one
    /// after another. Five characters or fewer get 1.45 s; longer lines get length×0.06+0.7 s, for
    /// example 20 characters → 1.9 s. Then it persists.
    /// </summary>
    private void CalcularTempoTotal(int sizeAr, int j)
    {
        for (; j < sizeAr; j++)
        { 
            float lenght = falaTemp[j].Length;
            if (lenght <= 5f)
            {
                objetivoFalaDisable[j] = inicioFalaDisable.AddSeconds(1.45f);
            }
            else
            {
                objetivoFalaDisable[j] = inicioFalaDisable.AddSeconds((lenght * .06f) + .7f);
            }
        }
        SaveDateTime();
    }

    //new
    WaitForSeconds tempo2 = Tempo.S1;
    WaitForSeconds T_075 = new WaitForSeconds(0.75f);
    /// <summary>
    /// Chooses how one line appears. When the decision point is already decided, or when
    /// progressSpeak &gt; 0 (shown before the save, and counted down here), the line is added
    /// instantly without scrolling. A line marked delivered is added instantly with a notice.
    /// Otherwise the typing indicator runs first: 0.75 s for ≤5 characters, or length×0.06+0.2 s
    /// (50 characters → 3.2 s). The line then becomes a fade bubble.
    /// </summary>
    private IEnumerator EnviarFalaTempo2(string fala, bool jaFoiEnviada = false)
    {
        bool ultimoMostrarUltimo = false;
        bool precisaDeFade = false;
        int sizeS = fala.Length;
        if (tall_path[progressSave] == -1)
        {
            if (progressSpeak != 0)
            {
                progressSpeak--;
                ultimoMostrarUltimo = true;
            }
            else if(jaFoiEnviada)
            {
                ultimoMostrarUltimo = true;
                messengerMaster.MandarAvisoNovaMensagem(eu, false);
            }
            else if (sizeS <= 5)
            {
                yield return tempo2;
                // The previous fade bubble is settled before the typing indicator starts, so only
                // the newest typed line stays in its fade form.
                if (precisodeletarultimo)
                {
                    MCC._data.RemoveAt(MCC._data.Count - 1);
                    switch (qualPrecisaSerDeletado)
                    {
                        case 1:
                            MCC._data.Add(new MessageData1() { falar = precisaDeletarOUltimo, ffade = false });
                            break;
                        case 2:
                            MCC._data.Add(new MessageData2() { fala = precisaDeletarOUltimo });
                            break;
                        case 3:
                            MCC._data.Add(new MessageData3() { fala = precisaDeletarOUltimo });
                            break;
                        case 4:
                            MCC._data.Add(new MessageData4() { fala = precisaDeletarOUltimo });
                            break;
                        case 5:
                            MCC._data.Add(new MessageData5() { fala = precisaDeletarOUltimo });
                            break;
                        case 6:
                            MCC._data.Add(new MessageData6() { fala = precisaDeletarOUltimo });
                            break;
                        case 7:
                            MCC._data.Add(new MessageData7() { fala = precisaDeletarOUltimo });
                            break;
                        case 8:
                            MCC._data.Add(new MessageData8() { fala = precisaDeletarOUltimo });
                            break;
                        case 9:
                            MCC._data.Add(new MessageData9() { fala = precisaDeletarOUltimo });
                            break;
                        case 10:
                            MCC._data.Add(new MessageData10() { fala = precisaDeletarOUltimo });
                            break;
                    }
                }
                Escrevendo(true);
                yield return T_075;
                Escrevendo(false);
                yield return new WaitForSeconds(0.75f);
                messengerMaster.MandarAvisoNovaMensagem(eu, false);
                precisaDeFade = true;
            }
            else
            {
                yield return tempo2;
                if (precisodeletarultimo)
                {
                    MCC._data.RemoveAt(MCC._data.Count - 1);
                    switch (qualPrecisaSerDeletado)
                    {
                        case 1:
                            MCC._data.Add(new MessageData1() { falar = precisaDeletarOUltimo, ffade = false });
                            break;
                        case 2:
                            MCC._data.Add(new MessageData2() { fala = precisaDeletarOUltimo });
                            break;
                        case 3:
                            MCC._data.Add(new MessageData3() { fala = precisaDeletarOUltimo });
                            break;
                        case 4:
                            MCC._data.Add(new MessageData4() { fala = precisaDeletarOUltimo });
                            break;
                        case 5:
                            MCC._data.Add(new MessageData5() { fala = precisaDeletarOUltimo });
                            break;
                        case 6:
                            MCC._data.Add(new MessageData6() { fala = precisaDeletarOUltimo });
                            break;
                        case 7:
                            MCC._data.Add(new MessageData7() { fala = precisaDeletarOUltimo });
                            break;
                        case 8:
                            MCC._data.Add(new MessageData8() { fala = precisaDeletarOUltimo });
                            break;
                        case 9:
                            MCC._data.Add(new MessageData9() { fala = precisaDeletarOUltimo });
                            break;
                        case 10:
                            MCC._data.Add(new MessageData10() { fala = precisaDeletarOUltimo });
                            break;
                    }
                }
                float temptemp = sizeS * .06f;
                Escrevendo(true);
                yield return new WaitForSeconds(temptemp + .2f);
                Escrevendo(false);
                yield return Tempo.M20;
                messengerMaster.MandarAvisoNovaMensagem(eu, false);
                precisaDeFade = true;
            }
        }
        else
        {
            ultimoMostrarUltimo = true;
        }
        bool passouPeloPrimeiroIf = false;
        agora = System.DateTime.Now;
        // Polls until at least 0.7 s have passed since the last fade bubble, so two typed messages
        // are not added back to back.
        if (quandoMandouMensagem != DateTime.MinValue)
        {
            TimeSpan t = agora.Subtract(quandoMandouMensagem);
            double check = t.TotalSeconds;
            while (check <= .7f)
            {
                yield return Tempo.M10;
                agora = System.DateTime.Now;
                TimeSpan z = agora.Subtract(quandoMandouMensagem);
                check = z.TotalSeconds;
            }
        }

        quandoMandouMensagem = DateTime.MinValue;
        precisodeletarultimo = false;
		// The second-to-last child is checked, so it needs at least two children. A name starting
		// with "[Fade" means a fade bubble is still shown; it is replaced by the plain type of the
		// same size, reusing the last stored text. jadeu limits this to once per choice round.
		int LastKid = padastro.transform.GetChild(0).childCount - 2;
		if (padastro.transform.GetChild(0).GetChild(LastKid).name.StartsWith("[Fade") && !jadeu)
        {
            switch (padastro.transform.GetChild(0).GetChild(LastKid).name)
            {
                case "[FadeMessage1]":
                    MCC._data.RemoveAt(MCC._data.Count - 1);
                    MCC._data.Add(new MessageData1() { falar = precisaDeletarOUltimo, ffade = false });
                    break;
                case "[FadeMessage2]":
                    MCC._data.RemoveAt(MCC._data.Count - 1);
                    MCC._data.Add(new MessageData2() { fala = precisaDeletarOUltimo });
                    break;
                case "[FadeMessage3]":
                    MCC._data.RemoveAt(MCC._data.Count - 1);
                    MCC._data.Add(new MessageData3() { fala = precisaDeletarOUltimo });
                    break;
                case "[FadeMessage4]":
                    MCC._data.RemoveAt(MCC._data.Count - 1);
                    MCC._data.Add(new MessageData4() { fala = precisaDeletarOUltimo });
                    break;
                case "[FadeMessage5]":
                    MCC._data.RemoveAt(MCC._data.Count - 1);
                    MCC._data.Add(new MessageData5() { fala = precisaDeletarOUltimo });
                    break;
                case "[FadeMessage6]":
                    MCC._data.RemoveAt(MCC._data.Count - 1);
                    MCC._data.Add(new MessageData6() { fala = precisaDeletarOUltimo });
                    break;
                case "[FadeMessage7]":
                    MCC._data.RemoveAt(MCC._data.Count - 1);
                    MCC._data.Add(new MessageData7() { fala = precisaDeletarOUltimo });
                    break;
                case "[FadeMessage8]":
                    MCC._data.RemoveAt(MCC._data.Count - 1);
                    MCC._data.Add(new MessageData8() { fala = precisaDeletarOUltimo });
                    break;
                case "[FadeMessage9]":
                    MCC._data.RemoveAt(MCC._data.Count - 1);
                    MCC._data.Add(new MessageData9() { fala = precisaDeletarOUltimo });
                    break;
                case "[FadeMessage10]":
                    MCC._data.RemoveAt(MCC._data.Count - 1);
                    MCC._data.Add(new MessageData10() { fala = precisaDeletarOUltimo });
                    break;
            }

            jadeu = true;
        }
        // ForceUpdateCanvases lays out the new text at once, so lineCount reflects this line. For
        // example, 3 lines → MessageData3 or FadeMessageData3; a count of 0 is treated as 1.
        text.text = fala;
        Canvas.ForceUpdateCanvases();
        int lenght = text.cachedTextGenerator.lineCount;
        if (lenght == 1 || lenght == 0)
        {
            // A line typed live is added as a fade bubble, and its text and size are recorded for
            // the later swap.
            if (precisaDeFade)
            {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData1() { falar = fala });
                qualPrecisaSerDeletado = 1;
            }
            else
            {
                MCC._data.Add(new MessageData1() { falar = fala, ffade = false });
            }
            passouPeloPrimeiroIf = true;
        }
        else if (lenght == 2)
        {
            if (precisaDeFade)
            {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData2() { falar = fala });
                qualPrecisaSerDeletado = 2;
            }
            else
            {
                MCC._data.Add(new MessageData2() { fala = fala });
            }
        }
        else if (lenght == 3)
        {
            if (precisaDeFade)
            {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData3() { falar = fala });
                qualPrecisaSerDeletado = 3;
            }
            else
            {
                MCC._data.Add(new MessageData3() { fala = fala });
            }
        }
        else if (lenght == 4)
        {
            if (precisaDeFade)
            {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData4() { falar = fala });
                qualPrecisaSerDeletado = 4;
            }
            else
            {
                MCC._data.Add(new MessageData4() { fala = fala });
            }
        }
        else if (lenght == 5)
        {
            if (precisaDeFade)
            {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData5() { falar = fala });
                qualPrecisaSerDeletado = 5;
            }
            else
            {
                MCC._data.Add(new MessageData5() { fala = fala });
            }
        }
        else if (lenght == 6)
        {
            if (precisaDeFade)
            {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData6() { falar = fala });
                qualPrecisaSerDeletado = 6;
            }
            else
            {
                if (!MCC._data.Contains(new MessageData6() { fala = fala }))
                {
                    MCC._data.Add(new MessageData6() { fala = fala });
                }
            }
        }
        else if (lenght == 7)
        {
            if (precisaDeFade)
            {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData7() { falar = fala });
                qualPrecisaSerDeletado = 7;
            }
            else
            {
                if (!MCC._data.Contains(new MessageData7() { fala = fala }))
                {
                    MCC._data.Add(new MessageData7() { fala = fala });
                }
            }
        }
        else if (lenght == 8)
        {
            if (precisaDeFade)
            {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData8() { falar = fala });
                qualPrecisaSerDeletado = 8;
            }
            else
            {
                if (!MCC._data.Contains(new MessageData8() { fala = fala }))
                {
                    MCC._data.Add(new MessageData8() { fala = fala });
                }
            }
        }
        else if (lenght == 9)
        {
            if (precisaDeFade)
            {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData9() { falar = fala });
                qualPrecisaSerDeletado = 9;
            }
            else
            {
                if (!MCC._data.Contains(new MessageData9() { fala = fala }))
                {
                    MCC._data.Add(new MessageData9() { fala = fala });
                }
            }
        }
        else if (lenght == 10)
        {
            if (precisaDeFade)
            {
                quandoMandouMensagem = DateTime.Now;
                precisodeletarultimo = true;
                precisaDeletarOUltimo = fala;
                MCC._data.Add(new FadeMessageData10() { falar = fala });
                qualPrecisaSerDeletado = 10;
            }
            else
            {
                if (!MCC._data.Contains(new MessageData10() { fala = fala }))
                {
                    MCC._data.Add(new MessageData10() { fala = fala });
                }
            }
        }

        // Only a line added in this call with the normal delay is scrolled to; the ease takes 0.3
        // s per rendered line, so 3 lines → 0.9 s.
        if (!ultimoMostrarUltimo)
        {
            if (passouPeloPrimeiroIf)
            {
                MostrarUltimo(true, .3f * lenght);
            }
            else
            {
                MostrarUltimo(true, .3f * lenght);
            }
        }
    }

    /// <summary>
    /// With checar=true the stored isWriting is reapplied unchanged. The indicator animates only
    /// while messengerMaster.usuario is this contact. The coroutine is started by name so
    /// StopCoroutine by name can end it, and the objects are hidden afterwards.
    /// </summary>
    public void Escrevendo(bool writing, bool checar = false)
    {
        if (!checar)
        {
            isWriting = writing;
        }

        if(messengerMaster.usuario == eu)
        {
            if (isWriting)
            {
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

    /// <summary>
    /// Endless four-step blink: middle on, outer pair on, middle off, outer pair off, with a
    /// Tempo.M40 wait after each step.
    /// </summary>
    private IEnumerator Escrever()
    {
        while (true)
        {
	    prisma[1].SetActive (true);
	    yield return Tempo.M40;
	    prisma[0].SetActive (true);
	    prisma[2].SetActive (true);
	    yield return Tempo.M40;
	    prisma[1].SetActive (false);
	    yield return Tempo.M40;
	    prisma[0].SetActive (false);
	    prisma[2].SetActive (false);
	    yield return Tempo.M40;
        }
    }
    //new
    public void EnviarOpcao(string key0, string key1)
    {
        string[] EscolhaP0, EscolhaP1;
        if (LC.ling == LC.Linguas.pt)
        {
            EscolhaP0 = LC.Pt[key0];
            EscolhaP1 = LC.Pt[key1];
        }
        else
        {
            EscolhaP0 = LC.En[key0];
            EscolhaP1 = LC.En[key1];
        }
        if (precisodeletarultimo)
        {
            MCC._data.RemoveAt(MCC._data.Count - 1);
            switch (qualPrecisaSerDeletado)
            {
                case 1:
                    MCC._data.Add(new MessageData1() { falar = precisaDeletarOUltimo, ffade = false });
                    break;
                case 2:
                    MCC._data.Add(new MessageData2() { fala = precisaDeletarOUltimo });
                    break;
                case 3:
                    MCC._data.Add(new MessageData3() { fala = precisaDeletarOUltimo });
                    break;
                case 4:
                    MCC._data.Add(new MessageData4() { fala = precisaDeletarOUltimo });
                    break;
                case 5:
                    MCC._data.Add(new MessageData5() { fala = precisaDeletarOUltimo });
                    break;
                case 6:
                    MCC._data.Add(new MessageData6() { fala = precisaDeletarOUltimo });
                    break;
                case 7:
                    MCC._data.Add(new MessageData7() { fala = precisaDeletarOUltimo });
                    break;
                case 8:
                    MCC._data.Add(new MessageData8() { fala = precisaDeletarOUltimo });
                    break;
                case 9:
                    MCC._data.Add(new MessageData9() { fala = precisaDeletarOUltimo });
                    break;
                case 10:
                    MCC._data.Add(new MessageData10() { fala = precisaDeletarOUltimo });
                    break;
                default:
		    break;
            }
            precisodeletarultimo = false;
        }
        jadeu = false;
        Escrevendo(false);
        MCC._data.Add(new OptionData() { opcao1 = EscolhaP0[0], opcao2 = EscolhaP1[0] });
        MCC.Escolheu0 = EscolhaP0;
        MCC.Escolheu1 = EscolhaP1;
        if (tall_path[progressSave] != -1)
        {
            if (tall_path[progressSave] == 0)
            {
                escolhaFinal = MCC.Escolheu0;
                MCC._data.RemoveAt(MCC._data.Count - 1);
                MCC._data.Add(new FinalOptionData() { suaEscolha = MCC.Escolheu0[0] });
                // The list is reloaded only when the next point is undecided, which is where
                // replay ends. progressSave+1 must stay inside tall_path.
                if (tall_path[progressSave + 1] == -1)
                {
                    MCC.scroller.ReloadData(1, true);
                }
            }
            else
            {
                escolhaFinal = MCC.Escolheu1;
                MCC._data.RemoveAt(MCC._data.Count - 1);
                MCC._data.Add(new FinalOptionData() { suaEscolha = MCC.Escolheu1[0] });
                if (tall_path[progressSave + 1] == -1)
                {
                    MCC.scroller.ReloadData(1, true);
                }
            }
            progressSave++;
            keepUp = true;
        }
        else
        {
            MostrarUltimo(true, .8f);
        }
    }

    /// <summary>
    /// Records the answer at the current decision point and advances. It resets i, progressSpeak
    /// and the deadlines because the next node starts fresh. Only tall_path is saved here; keepUp
    /// is set after a random 1.6–2.4 s delay so the reply does not come instantly.
    /// </summary>
    public void EnviarSuaEscolha(string[] escolha, int nescolha)
    {
        i = 0;
        progressSpeak = 0;
        ResetTempo();
        tall_path[progressSave] = nescolha;
        progressSave++;
        MCC._data.RemoveAt(MCC._data.Count - 1);
        MCC._data.Add(new FinalOptionData() { suaEscolha = escolha[0] });
        MostrarUltimo(true, 0f);
        escolhaFinal = escolha;
        StartCoroutine(Tempo0());

        PartialSave();
    }

    IEnumerator Tempo0()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(1.6f, 2.4f));
        keepUp = true;
    }

    /// <summary>
    /// Reloads the list, then jumps to the second-to-last entry and eases to the last. In the
    /// special path the first jump is made only when there are more than three entries, and time is
    /// the length of the ease.
    /// </summary>
    public void MostrarUltimo(bool especial = false, float time = 0)
    {
        MCC.scroller.ReloadData(1, true);
        if (!especial)
        {
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 2, 1, 1, true, EnhancedUI.EnhancedScroller.EnhancedScroller.TweenType.immediate, time);
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 1, 1, 1, true, EnhancedUI.EnhancedScroller.EnhancedScroller.TweenType.easeInOutBack, 0.3f);
        }
        else
        {
            if (MCC._data.Count > 3)
            {
                MCC.scroller.JumpToDataIndex(MCC._data.Count - 2, 1, 1, true, EnhancedUI.EnhancedScroller.EnhancedScroller.TweenType.immediate, 0);
            }
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 1, 1, 1, true, EnhancedUI.EnhancedScroller.EnhancedScroller.TweenType.easeInOutBack, time);

        }
    }

    /// <summary>
    /// Waits for keepUp and clears it, so each signal releases one waiter; a signal set before the
    /// wait began is consumed at once.
    /// </summary>
    IEnumerator CheckBool()
    {
        while (!keepUp)
        {
            yield return null;
        }
        keepUp = false;
    }

    /// <summary>
    /// progressSave restarts at 0 because every run replays from Tal_01 through the recorded
    /// choices. Only the very first run waits 25 s; the tallTempoInicio flag is saved so later runs
    /// start without the delay.
    /// </summary>
    IEnumerator Starting()
    {
        progressSave = 0;
        yield return StartCoroutine(Load());
        if (PlayerPrefs.HasKey("tallTempoInicio"))
        {
            StartCoroutine(ChamarFala("Tal_01"));
        }
        else
        {
            yield return new WaitForSeconds(25);
            PlayerPrefs.SetInt("tallTempoInicio", 1);
            PlayerPrefs.Save();
            StartCoroutine(ChamarFala("Tal_01"));
        }
    }

    private void OnEnable()
    {
        StartCoroutine(Starting());
    }

    private IEnumerator TestePosicao()
    {
        for (int i = 0; i < 50; i++)
        {
            print(transform.position);
            yield return Tempo.S1;
        }
    }

    /// <summary>
    /// Stores i as progressSpeak so that, after reloading, the lines already shown are added
    /// instantly. Deadlines for the remaining lines are rescheduled from now.
    /// </summary>
    public void SalvarParaTrocarLinguagem()
    {
        progressSpeak = i;
        inicioFalaDisable = DateTime.Now;
        Save();
    }

    /// <summary>
    /// On pause, saves the position as SalvarParaTrocarLinguagem does. On resume, it runs
    /// BOA.Barrinha when BOA is assigned.
    /// </summary>
    public void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            progressSpeak = i;
            inicioFalaDisable = DateTime.Now;
            Save();  
        }
        else
        {
            if(BOA != null)
            {
                StartCoroutine(BOA.Barrinha(gameObject, true));
            }
        }
    }

    /// <summary>
    /// Saves only the decision history, leaving flags and line progress as last saved.
    /// </summary>
    private void PartialSave()
    {
        PlayerPrefsX.SetIntArray("tall_path1", tall_path);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Whitespace is removed before the commas are counted, and the comma count selects speech,
    /// choice or ending.
    /// </summary>
    public IEnumerator ChamarFala(string key)
    {
        key = Regex.Replace(key, @"\s+", string.Empty);
        print(key + " <-- tall");
        int abacate = (from i in key where i == ',' select i).Count();
        if (abacate == 0)
        {
            // A doubled prefix is cut by four characters, for example "Tal_Tal_05" → "Tal_05".
            if (key.StartsWith("Tal_Tal"))
            {
                key = key.Remove(0, 4);
            }
            if (LC.ling == LC.Linguas.pt)
            {
                falaTemp = LC.Pt[key];
            }
            else
            {
                falaTemp = LC.En[key];
            }
            // The next key is built from the last element: "7" → "Tal_07" and "12" → "Tal_12". A
            // value with a comma, such as "3,4", is kept as is and becomes a choice key on the
            // next call.
            int size = (falaTemp.GetLength(0) - 1);
            string lastFala = falaTemp[size];
            if ((from i in lastFala where i == ',' select i).Count() == 0)
            {
                if (lastFala.Length == 1)
                {
                    lastFala = "0" + lastFala;
                }
                    lastFala = "Tal_" + lastFala;
            }
            EnviarFala(key);
            // Waits for this node to finish, then starts the next node in a new coroutine, and
            // this one ends.
            yield return StartCoroutine(CheckBool());
            StartCoroutine(ChamarFala(lastFala));
        }
        else if (abacate == 1)
        {
            // For example, "Tal_3,4" → "3,4" → keys "Tal_03" and "Tal_04"; a key without the
            // prefix takes the same path.
            if (key.StartsWith("Tal_"))
            {
                key = key.Remove(0, 4);
            }
            string[] opcoes = key.Split(',');
            if (opcoes[0].Length == 1)
            {
                opcoes[0] = "0" + opcoes[0];
            }
            if (opcoes[1].Length == 1)
            {
                opcoes[1] = "0" + opcoes[1];
            }
            opcoes[0] = "Tal_" + opcoes[0];
            opcoes[1] = "Tal_" + opcoes[1];
            print(opcoes[0] + opcoes[1]);
            EnviarOpcao(opcoes[0], opcoes[1]);
            yield return StartCoroutine(CheckBool());
            
            // The next node comes from the chosen option's second element, whether from a replayed
            // answer or a new one, for example "9" → "Tal_09".
            string proxima = escolhaFinal[1];
            if (proxima.Length == 1)
            {
                proxima = "0" + proxima;
            }
            StartCoroutine(ChamarFala("Tal_" + proxima));
        }
        else
        {
            // Two or more commas mark an ending: the list is reloaded, jumped to its last entry
            // and the typing indicator is stopped.
            MCC.scroller.ReloadData(0, true);
            MCC.scroller.JumpToDataIndex(MCC._data.Count - 1, 1, 1, true, EnhancedUI.EnhancedScroller.EnhancedScroller.TweenType.immediate);
            Escrevendo(false);

            if (key.StartsWith("TALFIM") || key.StartsWith("Tal_TALFIM"))
            {
                // The OFF28 flag lets On_Off run only once across saves; Foster is activated on
                // every pass through this ending.
                if (!eventos_bool[((int)Eventos.OFF28)])
                {
                    messengerMaster.On_Off(eu, false, false);
                    eventos_bool[((int)Eventos.OFF28)] = true;
                }

                messengerMaster.Ativarusuario(Messenger_Master.Usuarios.Foster, false, true);
                tall_path[progressSave] = 1;
            }
            else if (key.StartsWith("29X") || key.StartsWith("Tal_29X"))
            {
                // Runs only until the TallQueroContinuar event is saved. It starts node Tal_29
                // alongside, then 5 s later sends Cla_E01 as Clarie.
                if (!Load_Save.LoadEventos(Messenger_Master.IntraEventos.TallQueroContinuar))
                {
                    Load_Save.SaveEventos(Messenger_Master.IntraEventos.TallQueroContinuar, true);
                    StartCoroutine(ChamarFala("Tal_29"));
                    yield return new WaitForSeconds(5);
                    messengerMaster.MandarMensagem(Messenger_Master.Usuarios.Clarie, "Cla_E01", "E", false, false, string.Empty);
                    tall_path[progressSave] = 1;
                }
            }
            else
            {
                print("alguma coisa deu errada no node " + key);
            }
        }
    }
}
