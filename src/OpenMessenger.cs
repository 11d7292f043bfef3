using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every panel and icon field must be assigned in the Inspector, because Sumir uses each one
/// without a check.
/// </summary>
public class OpenMessenger : MonoBehaviour
{
    //Variáveis
    public bool algoAberto;
    public bool Reset = true;

    [Header("Quadros")]
    public GameObject Messenger;

    /*Aba de música*/
    public GameObject Song;

    /*Aba de documentos*/
    public GameObject Files;

    /*Aba de Ajustes*/
    public GameObject Settings;

    /*Aba de lixeira*/
    public GameObject Trash;

    /*Aba de emergência*/
    public GameObject emergency;

    /*Aba de desligamento*/
    public GameObject shutDown;

    [Header("Imagens")]
    public Image iMessanger;

    public Image iSongs;
    public Image iFiles;
    public Image iSettings;
    public Image iTrash;
    public Image iEmergency;
    public Image iShutDown;

    //Funções
    public void Checagem()              // Checa os aplicativos que estão abertos e fecha para abrir um novo.
    {
        // This only closes everything; activating the new window is left to the caller.
        Sumir();
    }

    private void Sumir()
    {
        // Fecha todas as janelas.
        iMessanger.enabled = false;
        iSongs.enabled = false;
        iFiles.enabled = false;
        iSettings.enabled = false;
        iTrash.enabled = false;
        iEmergency.enabled = false;
        iShutDown.enabled = false;

        Messenger.SetActive(false);
        Song.SetActive(false);
        Files.SetActive(false);
        Settings.SetActive(false);
        Trash.SetActive(false);
        emergency.SetActive(false);
        shutDown.SetActive(false);

        // Icons end enabled whatever their state was before, while all seven panels stay inactive.
        iMessanger.enabled = true;
        iSongs.enabled = true;
        iFiles.enabled = true;
        iSettings.enabled = true;
        iTrash.enabled = true;
        iEmergency.enabled = true;
        iShutDown.enabled = true;
    }
}
