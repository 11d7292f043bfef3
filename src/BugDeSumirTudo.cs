/*
 * Turns a group of icons back on when nothing else is showing. An instance with chamar set starts
 * Checar on another instance, bugao, when it is enabled. Checar then reads bugao's own fields,
 * waits, and re-enables bugao's icons if they and every listed window are inactive. Start can also
 * save or consume a PlayerPrefs flag, so a later load shows the icons once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BugDeSumirTudo : MonoBehaviour
{
    public GameObject[] possivelJanela;
    public GameObject icones;
    public BugDeSumirTudo bugao;
    public bool chamar;
    public bool carregar;
    public bool salvar;
    public float time = 1f;

    public IEnumerator Checar()
    {
        // Stays true only if no window in possivelJanela is active; an empty array leaves it true,
        // so the icons are switched on.
        bool tudoERRADO = true;
        yield return new WaitForSeconds(time);
        if (icones.activeInHierarchy == false)
        {
            for (int i = 0; i < possivelJanela.Length; i++)
            {
                if (possivelJanela[i].activeInHierarchy == true)
                {
                    tudoERRADO = false;
                }
            }
            if (tudoERRADO == true)
            {
                Ativar();
            }
        }
    }

    void Ativar()
    {
        icones.SetActive(true);
    }

    public void OnEnable()
    {
        if (chamar == true)
        {
            // The coroutine runs on this object but uses bugao's icones, possivelJanela and time,
            // so disabling this object cancels the pending check.
            StartCoroutine(bugao.Checar());
        }
    }

    void Start()
    {
        if (carregar == true)
        {
            if(PlayerPrefs.HasKey("BugSumirTudo") && PlayerPrefsX.GetBool("BugSumirTudo"))
            {
                // The flag is cleared and saved before acting, so one saved flag restores the
                // icons only once.
                PlayerPrefsX.SetBool("BugSumirTudo", false);
                PlayerPrefs.Save();
                if (icones.activeInHierarchy == false)
                {
                    icones.SetActive(true);
                }
            }
        }
        else if(salvar == true)
        {
            PlayerPrefsX.SetBool("BugSumirTudo", true);
            PlayerPrefs.Save();
        }
    }
}
