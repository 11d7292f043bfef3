using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;

//O código SENDLOG: grava o log do jogo num arquivo
public class Set_Log : MonoBehaviour
{
    private StringBuilder log = new StringBuilder();

    void Awake()
    {
        Application.logMessageReceived += Guardar;
    }

    void Guardar(string condition, string stackTrace, LogType type)
    {
        //um Set_Log de uma cena que já acabou não guarda mais nada
        if (!this)
        {
            Application.logMessageReceived -= Guardar;
            return;
        }
        log.AppendLine("[" + type + "] " + condition);
        if (type == LogType.Error || type == LogType.Exception)
        {
            log.AppendLine(stackTrace);
        }
    }

    //Grava o log em persistentDataPath/log.txt
    public IEnumerator Imprimir()
    {
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "log.txt"), log.ToString());
        yield return null;
    }
}
