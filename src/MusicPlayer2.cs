/*
 * Main music player. It keeps the unlocked songs in Clips, plays them through source by the index
 * Atual, and rebuilds the row buttons under content to match. Awake reads the per-song flags from
 * PlayerPrefs, fills Clips from the musics array, and starts Checagem, which moves on with Next or
 * repeats with Repeat when a clip ends. Trash waits for a confirmation panel before removing a
 * song, and Save writes the flags back on pause and quit.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using System.Linq;

public class MusicPlayer2 : MonoBehaviour
{
    public AudioSource source;
    public int Atual, Quantos;
    public bool FoiPausado, Tocando, loop, trash, FazerChecagem;
    public Player_Play PP;
    public int ChildCount;
    public GameObject content;
    public ChildSlave CS;
    public File_Master FM;
    public Player_Trash Player_Trash;
    public int Yeah;

    /// <summary>
    /// All three are indexed by Music values; a song is listed only when both its musicfile and
    /// musicexiste flags are true.
    /// </summary>
    public AudioClip[] musics = new AudioClip[8];
    public bool[] musicfile = new bool[8];
    public bool[] musicexiste = new bool[8];



    /// <summary>
    /// Its order sets the indices into musics, musicfile and musicexiste, so reordering it changes
    /// which saved flag and clip belong to which song.
    /// </summary>
    public enum Music
    {
        ForTheWorse, Despair, Decision, Mesmerize, DrinkingAlone, Isolation, Shadowlands, JazzBars
    }
    public List<AudioClip> Clips = new List<AudioClip>();

    public int ENUNMAXVALUE = 8;
    #region Load and Save
    private void Awake()
    {

        if (source == null)
        {
            source = gameObject.AddComponent<AudioSource>();
        }

        // Load runs up to its only yield inside this call, so the flags are read during Awake and
        // ChecarAdicionarMusicas follows a frame later.
        StartCoroutine(FuncaoParaChamarAfuncaoDeLoadAntesDaChecagem());

        StartCoroutine(Checagem());
    }

    public void Start()
    {
        StartCoroutine(PlayAutomatico());
    }

    /// <summary>
    /// No PlayMusic key means no autoplay; any stored value plays, and a value other than 1 is
    /// first rewritten to 1. Each pass rebuilds rows if needed and clicks a random row until
    /// something plays.
    /// </summary>
    IEnumerator PlayAutomatico()
    {
        if (PlayerPrefs.HasKey("PlayMusic"))
        {
            if (PlayerPrefs.GetInt("PlayMusic") == 1)
            {
                yield return Tempo.M02;
                while (!Tocando && Clips.Count > 0)
                {
                    ChecarChild();
                    // Integer Random.Range excludes its upper bound, giving a row index from 0 to
                    // childCount - 1.
                    int randomMusic = Mathf.RoundToInt(Random.Range(0, content.transform.childCount));
                    content.transform.GetChild(randomMusic).GetComponent<MusicButtonPrefab>().OnMouseUpAsButton();
                    yield return Tempo.M02;
                }
            }
            else
            {
                PlayerPrefs.SetInt("PlayMusic", 1);
                PlayerPrefs.Save();
                yield return Tempo.M02;
                while (!Tocando && Clips.Count > 0)
                {
                    ChecarChild();
                    int randomMusic = Mathf.RoundToInt(Random.Range(0, content.transform.childCount));
                    content.transform.GetChild(randomMusic).GetComponent<MusicButtonPrefab>().OnMouseUpAsButton();
                    yield return Tempo.M02;
                }
            }

        }
    }

    public void OnApplicationPause()
    {
        Save();
    }

    public void OnApplicationQuit()
    {
        Save();
    }

    public void Save()
    {

        PlayerPrefsX.SetBoolArray("musicfile", musicfile);
        PlayerPrefsX.SetBoolArray("musicexiste", musicexiste);

    }

    IEnumerator FuncaoParaChamarAfuncaoDeLoadAntesDaChecagem()
    {
        yield return StartCoroutine(Load());
        ChecarAdicionarMusicas();
    }

    IEnumerator Load()
    {

        if (PlayerPrefs.HasKey("musicfile"))
        {
            musicfile = PlayerPrefsX.GetBoolArray("musicfile");
            musicexiste = PlayerPrefsX.GetBoolArray("musicexiste");
        }
        else
        {
            Save();
        }

        // Only musicfile's length is checked; a shorter saved array replaces both with all-false
        // arrays, locking every song again.
        if (musicfile.Length < 8)
        {
            musicfile = new bool[8];
            musicexiste = new bool[8];
            Save();
        }

        yield return null;
    }

    public void ChecarAdicionarMusicas()
    {
        // Contains keeps a clip from being added twice on repeat calls; songs unlocked later are
        // appended, so Clips order can differ from enum order.
        for (Music a = Music.ForTheWorse; a < (Music)ENUNMAXVALUE; a = (Music)((int)a + 1))
        {
            if (musicfile[(int)a] && musicexiste[(int)a] && !Clips.Contains(musics[(int)a]))
            {
                Clips.Add(musics[(int)a]);
            }
        }
        ChecarChild();
    }

    /// <summary>
    /// Saves nothing itself; the flags reach PlayerPrefs on the next Save.
    /// </summary>
    public void AdicionarUmaMusica(Music qual)
    {
        musicfile[(int)qual] = true;
        musicexiste[(int)qual] = true;
        ChecarAdicionarMusicas();
    }
    #endregion

    IEnumerator Checagem()
    {
        while (true)
        {
            // A clip counts as ended when the source stops while Tocando is still set; Pause
            // clears Tocando so a paused track is not skipped.
            if (!source.isPlaying && Tocando && loop)
            {
                Repeat();
            }
            else if (!source.isPlaying && Tocando)
            {
                Next();
            }

            yield return Tempo.M50;
        }
    }

    /// <summary>
    /// i is a position in Clips, as given to each row through SubsCS.
    /// </summary>
    public void JumpTo(int i)
    {
        source.clip = Clips[i];
        Atual = i;
        source.Play();

        Tocando = true;

        PP.Change();
    }

    public void Repeat()
    {
        source.clip = Clips[Atual];
        source.Play();
    }

    /// <summary>
    /// On a confirmed removal, the song's musicfile flag is cleared, its clip leaves Clips, the row
    /// index goes to CS.GoodKill and playback moves on. Either way it ends with Player_Trash's
    /// click handler, which flips MP.trash.
    /// </summary>
    public IEnumerator Trash(int ID, Music musicname, string nome)
    {
        FM.FI.certeza.SetActive(true);

        FM.FI.Certeza.MostrarAviso(nome, false, false, false, false, false);

        yield return StartCoroutine(Wait());

        if (FM.FI.manterComoEsta)
        {
    
        }
        else
        {
            FM.LixoSprite(true, false);
            musicfile[(int)musicname] = false;
            Clips.Remove(Clips[ID]);
            CS.GoodKill(ID, Clips.Count);
            ChecarChildTrash();
			FM.HellMusicasHouvemudanças = true;
		
        }

        Player_Trash.OnMouseUpAsButton();
    }

    public IEnumerator Wait()
    {
        // Cleared before waiting so an answer left from an earlier prompt cannot end this wait at
        // once, and cleared after so the next wait starts fresh.
        FM.FI.podeContinuar = false;
        while (!FM.FI.podeContinuar)
        {
            yield return null;
        }
        FM.FI.podeContinuar = false;
    }

    /// <summary>
    /// With no clips left the AudioSource is disabled. Otherwise Next then Previous lands back on
    /// Atual, or on the last clip if Atual fell past the end: Atual 2 with two clips left wraps to
    /// 0, then back to 1. The play button's handler then runs with Tocando set, so it pauses.
    /// </summary>
    public void ChecarChildTrash()
    {
        if (Clips.Count < 1)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
            Tocando = false;
        }
        else
        {
            Next();
            Previous();
            PP.OnMouseUpAsButton();
        }
    }

    public void ChecarChild()
    {
        ChildCount = content.transform.childCount;
        

        // Rows are rebuilt only when their count differs from Clips.Count: every existing index
        // goes to CS.Kill from the last down, then CS.Criar gets the new count.
        if (ChildCount != Clips.Count)
        {
            for (int i = ChildCount - 1; i >= 0; i--)
            {
                CS.Kill(i);
            }
            Yeah = Clips.Count;
            CS.Criar(Clips.Count);
        }
    }

    public void Play()
    {
        if (Clips.Count == 0)
        {
            return;
        }
        // Re-enables the AudioSource that ChecarChildTrash disables when the list empties.
        if (Clips.Count > 0 && !gameObject.GetComponent<AudioSource>().enabled)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
        }
		// Resumes a paused clip; otherwise starts Clips[Atual] from the beginning.
		if (FoiPausado)
		{
			source.UnPause();
		}
		else
		{
			source.clip = Clips[Atual];
			source.Play();
		}
		Tocando = true;
    }

    public void Pause()
    {
        source.clip = Clips[Atual];
        source.Pause();
        FoiPausado = true;
        Tocando = false;
    }

    public void Next()
    {
        Atual++;

        // Wraps past the end: with three clips, Atual 2 becomes 0.
        if (Atual > Clips.Count - 1)
        {
            Atual = 0;
        }
        source.clip = Clips[Atual];
        source.Play();

        Tocando = true;

        PP.Change();
    }

    public void Previous()
    {
        Atual--;

        // Wraps below zero: with three clips, Atual 0 becomes 2.
        if (Atual < 0)
        {
            Atual = Clips.Count - 1;
        }

        source.clip = Clips[Atual];
        source.Play();

        Tocando = true;

        PP.Change();
    }
}
