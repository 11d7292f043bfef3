/*
 * After Tempo.S2M5, hides this object and shows Icones; the line after SetActive(false) still runs
 * before the coroutine stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChatDesaparecer : MonoBehaviour
{ 
    public GameObject Icones;

    public void Start()
    {
        StartCoroutine(Desaparecer());
    }
    IEnumerator Desaparecer()
    {
        yield return Tempo.S2M5;
        gameObject.SetActive(false);
        Icones.SetActive(true);
    }
}
