using System.Collections;
using UnityEngine;

//O código SENDLOG: grava o log do jogo num arquivo
public class Set_Log : MonoBehaviour
{
    public IEnumerator Imprimir()
    {
        yield return null;
    }
}
