using UnityEngine;

//A barra de carregamento da lixeira; quem abre a janela é o BarraOpenAll
public class BarraOpen : MonoBehaviour
{
}
