using UnityEngine;

//O app de arquivos: as pastas, quais arquivos existem e quais estão na lixeira
public class File_Master : MonoBehaviour
{
    //Na ordem do array files (n1..n4 são os vídeos 1 a 4)
    public enum File
    {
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

    public void LixoSprite(bool cheio, bool a = true)
    {
    }

    public void AdicionarItem(File item)
    {
    }
}
