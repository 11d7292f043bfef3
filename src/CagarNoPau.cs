/*
 * Keeps Icones hidden by switching it off both when this component is enabled and when it is
 * disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CagarNoPau : MonoBehaviour
{
    public GameObject Icones;

    public void OnEnable()
    {
        while (Icones.activeInHierarchy == true)
            Icones.SetActive(false);
    }

    public void OnDisable()
    {
        Icones.SetActive(false);
    }
}
