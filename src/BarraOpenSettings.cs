using UnityEngine;

//As opções: marca como aberta (como o BarraOpenFiles) e mostra uma página de cada vez
public class BarraOpenSettings : BarraOpenFiles
{
    public GameObject[] paginas;

    public void Abrir(int i)
    {
        for (int j = 0; j < paginas.Length; j++)
        {
            paginas[j].SetActive(j == i);
        }
    }
}
