using UnityEngine;
using GooglePlayGames;

//Guarda e carrega as opções, a língua, as senhas já vistas e os eventos da história (tudo no PlayerPrefs)
public class Load_Save : MonoBehaviour
{
    [Header("Opções que são mostradas e aplicadas no começo")]
    public Set_Effects effects;
    public Set_GrayScale grayScale;
    public Set_LoopEffects loopEffects;
    public Set_Perspective perspective;
    public Set_ScanLine scanLine;
    public Set_Spooky spooky;
    public Set_TimeSkip timeSkip;
    public Set_Music music;

    void Start()
    {
        //Na tela de login não há opções para mostrar
        if (effects == null)
        {
            return;
        }
        Aplicar("effects", effects.eeffects, effects.OnMouseUpAsButton);
        Aplicar("grayScale", grayScale.eeffects, grayScale.OnMouseUpAsButton);
        Aplicar("loopEffects", loopEffects.eeffects, loopEffects.OnMouseUpAsButton);
        Aplicar("perspective", perspective.pperspective, perspective.OnMouseUpAsButton);
        Aplicar("scanline", scanLine.sscanLine, scanLine.OnMouseUpAsButton);
        Aplicar("graySpooky", spooky.eeffects, spooky.OnMouseUpAsButton);
        Aplicar("timeSkip", timeSkip.eeffects, timeSkip.OnMouseUpAsButton);
        Aplicar("PlayMusic", music.eeffects, music.OnMouseUpAsButton);
        LoadSpooky();
        LoadSkipper();
    }

    //Se o valor salvo for diferente do que está na tela, clica na opção para mostrar e aplicar
    void Aplicar(string chave, bool atual, System.Action clicar)
    {
        if (PlayerPrefs.HasKey(chave) && PlayerPrefsX.GetBool(chave) != atual)
        {
            clicar();
        }
    }

    public static bool LoadEventos(Messenger_Master.IntraEventos evento)
    {
        return PlayerPrefsX.GetBool(evento.ToString());
    }

    public static void SaveEventos(Messenger_Master.IntraEventos evento, bool valor)
    {
        PlayerPrefsX.SetBool(evento.ToString(), valor);
        PlayerPrefs.Save();
    }

    public int LoadLing()
    {
        return PlayerPrefs.GetInt("ling", 0);
    }

    public void SaveLing(int ling)
    {
        PlayerPrefs.SetInt("ling", ling);
    }

    public bool LoadSenha()
    {
        return PlayerPrefsX.GetBool("senha");
    }

    public void SaveSenha()
    {
        PlayerPrefsX.SetBool("senha", true);
        PlayerPrefs.Save();
    }

    public bool LoadSenhaLoop()
    {
        return PlayerPrefsX.GetBool("senhaLoop");
    }

    public void SaveSenhaLoop()
    {
        PlayerPrefsX.SetBool("senhaLoop", true);
        PlayerPrefs.Save();
    }

    public bool LoadStopScanline()
    {
        return PlayerPrefsX.GetBool("stopScanline");
    }

    public void SaveStopScanline(bool valor)
    {
        PlayerPrefsX.SetBool("stopScanline", valor);
        PlayerPrefs.Save();
    }

    public void SaveEffects(bool valor)
    {
        PlayerPrefsX.SetBool("effects", valor);
    }

    public void SaveGrayScale(bool valor)
    {
        PlayerPrefsX.SetBool("grayScale", valor);
    }

    public void SaveGraySpooky(bool valor)
    {
        PlayerPrefsX.SetBool("graySpooky", valor);
    }

    public void SaveLoopEff(bool valor)
    {
        PlayerPrefsX.SetBool("loopEffects", valor);
    }

    public void SavePerspective(bool valor)
    {
        PlayerPrefsX.SetBool("perspective", valor);
    }

    public void SaveScanline(bool valor)
    {
        PlayerPrefsX.SetBool("scanline", valor);
    }

    public static void SaveTimeSkip(bool valor)
    {
        PlayerPrefsX.SetBool("timeSkip", valor);
    }

    //A música só começa sozinha quando "PlayMusic" existe (MusicPlayer2.PlayAutomatico)
    public void SaveMusic(bool valor)
    {
        if (valor)
        {
            PlayerPrefs.SetInt("PlayMusic", 1);
        }
        else
        {
            PlayerPrefs.DeleteKey("PlayMusic");
        }
    }

    //O modo Spooky só aparece nas opções depois do código 3SPOOKY5ME
    public void LoadSpooky()
    {
        spooky.gameObject.SetActive(PlayerPrefsX.GetBool("spookyy"));
    }

    //A opção de pular o tempo só aparece depois do fim do jogo ou do código FASSSSSSSST
    public void LoadSkipper()
    {
        timeSkip.gameObject.SetActive(PlayerPrefsX.GetBool("skipper"));
    }

    //Manda o recorde do Loopanic para as conquistas
    public void CheckLoopAchivment()
    {
        PlayGamesPlatform.Instance.ReportScore(PlayerPrefs.GetInt("HighScore"), "Loopanic", null);
    }
}
