/*
 * One row in the song list. Awake finds the shared MusicPlayer2 and the row's child widgets, and
 * SubsCS gives it an index into MusicPlayer2.Clips and a title. A completed click jumps playback
 * to that index, or starts MusicPlayer2.Trash for the row when trash mode is on. Every half second
 * Somzinho compares the player's current clip with Clips[ID] to pick a disc sprite. The static
 * scrolling flag, set by ScrollBug, makes a click do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicButtonPrefab : MonoBehaviour {

    [ExecuteInEditMode]
    public static MusicPlayer2 MP;
    public int ID;
    public Text NomeM;
    public Image CD;
    public Image effect;
    public Sprite Tocando;
    public Sprite NTocando;
    public Sprite Pausado;
    public Color color = new Color(7.9f, 7.9f, 7.94f, 7.07f);
    public Color color2 = new Color(0, 0, 0);
    private MusicPlayer2.Music musicnome;
    private string nome;
    public static bool scrolling;

    public void Awake()
    {
        // MP is static, so every row shares the MusicPlayer2 on the object named EventSystem,
        // which must exist when a row wakes.
        MP = GameObject.Find("EventSystem").GetComponent<MusicPlayer2>();
        NomeM = transform.Find("NomeM").GetComponent<Text>();
        CD = transform.Find("CDimbolo").GetComponent<Image>();
        effect = transform.Find("effect").GetComponent<Image>();
        effect.enabled = false;
    }

    public void SubsCS(int quem, string oque)
    {
        ID = quem;

        TesteDeNome(oque);

        // The seven leading spaces count toward the length test: a 23-character title gives 30, so
        // a break goes in at index 27, after the title's 20th character.
        NomeM.text = "       " + oque;

        if (NomeM.text.Length > 27)
        {
            NomeM.text = NomeM.text.Insert(27, "\n");
        }
    }

    /// <summary>
    /// Maps a title to the Music value that Trash uses to clear the right saved flag; any title not
    /// listed here falls through to Decision.
    /// </summary>
    private void TesteDeNome(string nome)
    {
        if (nome == "For the worse")
        {
            musicnome = MusicPlayer2.Music.ForTheWorse;
        }
        else if (nome == "Despair")
        {
            musicnome = MusicPlayer2.Music.Despair;
        }
        else if (nome == "Mesmerize")
        {
            musicnome = MusicPlayer2.Music.Mesmerize;

        }
        else if (nome == "Isolation")
        {
            musicnome = MusicPlayer2.Music.Isolation;
        }
        else if (nome == "DrinkingAlone")
        {
            musicnome = MusicPlayer2.Music.DrinkingAlone;
        }
        else if (nome == "Shadowlands")
        {
            musicnome = MusicPlayer2.Music.Shadowlands;
        }
        else if (nome == "JazzBars")
        {
            musicnome = MusicPlayer2.Music.JazzBars;
        }
        else
            musicnome = MusicPlayer2.Music.Decision;

        this.nome = nome;
    }

    public void OnMouseDown()
    {
       	effect.CrossFadeColor(color, 0f, false, true);
        effect.enabled = true;
        scrolling = false;
    }

    public void OnMouseUp()
    {
		effect.CrossFadeColor(color2, 0f, false, true);
        effect.enabled = false;
        scrolling = false;
    }

    public void OnMouseUpAsButton()
    {
        if (!scrolling)
        {
            if (MP.trash)
            {
                    StartCoroutine(MP.Trash(ID, musicnome, nome));
            }
            else
            {
                MP.JumpTo(ID);
            }
        }
    }

    private void Start()
    {
        InvokeRepeating("Somzinho",0f,0.5f);
    }

    /// <summary>
    /// Same clip and playing shows Tocando, same clip but not playing shows Pausado, any other clip
    /// shows NTocando; SetNativeSize resizes the image to each sprite.
    /// </summary>
    void Somzinho()
    {
        if (MP.source.clip == MP.Clips[ID] && MP.source.isPlaying)
        {
            CD.sprite = Tocando;
            CD.SetNativeSize();
        }

        else if (MP.source.clip == MP.Clips[ID])
        {
            CD.sprite = Pausado;
            CD.SetNativeSize();
        }

        else
        {
            CD.sprite = NTocando;
            CD.SetNativeSize();
        }
    }

    public void TrocarSprite()
    {
        CD.sprite = NTocando;
    }
}
