using UnityEngine;
using UnityEngine.UI;

//O botão da lixeira no app de arquivos: liga e desliga o modo de apagar
public class File_Trash : MonoBehaviour
{
    public File_Master FM;
    public Image x;
    public Sprite normal;
    public Sprite apagando;

    public void OnMouseUpAsButton()
    {
        // Each tap flips delete mode, and the icon follows the new state.
        FM.trash = !FM.trash;
        x.sprite = FM.trash ? apagando : normal;
    }
}
