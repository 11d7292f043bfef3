using UnityEngine;

//A janela da lixeira: mostra os arquivos e as músicas apagados
public class Trash : MonoBehaviour
{
    public File_Master FM;
    public MusicPlayer2 MP;
    //Um prefab por música, na ordem de MusicPlayer2.Music
    public GameObject[] musicas = new GameObject[8];

    //Só coloca o que foi apagado desde a última vez (restaurar tira o clone daqui)
    public void OnEnable()
    {
        if (FM.HellHouveMudanças)
        {
            FM.HellHouveMudanças = false;
            for (int i = 0; i < FM.files.Length; i++)
            {
                if (FM.existe[i] && !FM.files[i])
                {
                    Colocar(FM.prefabs[i]);
                }
            }
        }
        if (FM.HellMusicasHouvemudanças)
        {
            FM.HellMusicasHouvemudanças = false;
            for (int i = 0; i < musicas.Length; i++)
            {
                if (MP.musicexiste[i] && !MP.musicfile[i])
                {
                    Colocar(musicas[i]);
                }
            }
        }
    }

    void Colocar(GameObject prefab)
    {
        if (FM.hellPai.transform.FindChild(prefab.name + "(Clone)") == null)
        {
            Instantiate(prefab).transform.SetParent(FM.hellPai.transform, false);
        }
    }
}
