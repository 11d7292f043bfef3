using UnityEngine;
using UnityEngine.UI;

//O app de arquivos: as pastas, quais arquivos existem e quais estão na lixeira
public class File_Master : MonoBehaviour
{
    //Na ordem do array files (n1..n4 são os vídeos 1 a 4)
    public enum File
    {
        /// <summary>
        /// Each value is an index into files, existe and prefabs, and those are saved to
        /// PlayerPrefs. Reordering or inserting entries changes what saved games mean.
        /// </summary>
        n4, n1, Tirinha, aaa, News, Report, Testemunhos, Zero01, blas, aaaHD, n3, Diario, Flower, Loopanic, Game,
        Looptxt, n2, LoopPasstxt, SpookPanic
    }

    public GameObject rootPai, novaPai, loopPai, gamePai, hellPai;
    public GameObject fileMasterGameObject;
    public bool[] files = new bool[19];
    public bool trash;
    public File_Images FI;
    public File_Path FP;
    public bool HouveMudanças, HellHouveMudanças, HellMusicasHouvemudanças;

    [Header("Os arquivos")]
    //Um prefab por arquivo, na ordem do enum; cada arquivo mostrado é um clone "Nome(Clone)"
    public GameObject[] prefabs = new GameObject[19];
    //Os que o jogador tem (os recebidos na história só depois de chegarem); existe e !files = está na lixeira
    public bool[] existe = new bool[19];

    [Header("O ícone da lixeira")]
    public Image iLixo;
    public Sprite lixoVazio;
    public Sprite lixoCheio;
    public MusicPlayer2 MP;
    bool checarLixo;

    void Awake()
    {
        if (PlayerPrefs.HasKey("files"))
        {
            // Both arrays are loaded together because Save always writes both. Their saved length
            // replaces the 19.
            files = PlayerPrefsX.GetBoolArray("files");
            existe = PlayerPrefsX.GetBoolArray("filesexiste");
        }
        //Nada foi mostrado ainda: as pastas e a lixeira se montam
        HouveMudanças = true;
        HellHouveMudanças = true;
        HellMusicasHouvemudanças = true;
        checarLixo = true;
    }

    void Update()
    {
        if (HouveMudanças)
        {
            HouveMudanças = false;
            for (int i = 0; i < files.Length; i++)
            {
                // A file is added only if its clone is not already in the folder, so setting
                // HouveMudanças again never duplicates it. Files turned off are not removed here.
                if (files[i] && Pasta((File)i).transform.FindChild(prefabs[i].name + "(Clone)") == null)
                {
                    Instantiate(prefabs[i]).transform.SetParent(Pasta((File)i).transform, false);
                }
            }
        }
        if (checarLixo)
        {
            checarLixo = false;
            // Deferred to Update so the caller has already changed files or the music arrays
            // before the check.
            iLixo.sprite = AlgoNaLixeira() ? lixoCheio : lixoVazio;
        }
    }

    //A pasta onde cada arquivo fica
    GameObject Pasta(File arquivo)
    {
        switch (arquivo)
        {
            case File.aaaHD: case File.n3: case File.Diario: case File.Flower:
                return novaPai;
            case File.Game: case File.LoopPasstxt: case File.SpookPanic:
                return loopPai;
            case File.Looptxt: case File.n2:
                return gamePai;
            default:
                // Any file not listed above stays in the root folder.
                return rootPai;
        }
    }

    bool AlgoNaLixeira()
    {
        for (int i = 0; i < files.Length; i++)
        {
            // A file that exists but is not shown is in the trash.
            if (existe[i] && !files[i])
            {
                return true;
            }
        }
        // Music in the trash fills the same icon.
        for (int i = 0; i < MP.musicfile.Length; i++)
        {
            if (MP.musicexiste[i] && !MP.musicfile[i])
            {
                return true;
            }
        }
        return false;
    }

    //O ícone da lixeira enche quando algo é apagado; ao restaurar, só esvazia quando não sobra nada
    //(confere no próximo quadro, depois que quem chamou devolveu o arquivo ou a música; a música passa arquivo = false, o ícone é o mesmo)
    public void LixoSprite(bool cheio, bool arquivo = true)
    {
        if (cheio)
        {
            // Filling is immediate; emptying waits for the full check on the next frame.
            iLixo.sprite = lixoCheio;
        }
        else
        {
            checarLixo = true;
        }
    }

    //Um arquivo recebido na história (Clarie): passa a existir e aparece na sua pasta
    public void AdicionarItem(File item)
    {
        existe[(int)item] = true;
        // Both flags are set, so a received file never starts out in the trash.
        files[(int)item] = true;
        HouveMudanças = true;
    }

    public void OnApplicationPause()
    {
        Save();
    }

    public void OnApplicationQuit()
    {
        Save();
    }

    void Save()
    {
        // Saved only on pause and quit, so changes made since then are lost if the game is killed.
        PlayerPrefsX.SetBoolArray("files", files);
        PlayerPrefsX.SetBoolArray("filesexiste", existe);
    }
}
