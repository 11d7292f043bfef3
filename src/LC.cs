/*
 * Declares the state a Unity component works from: UI Text and GameObject references set in the
 * Inspector, static string tables, and two dictionaries from string keys to string arrays. The
 * static members belong to the type, so every LC instance reads one shared copy, and each stays
 * null until something assigns it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class LC : MonoBehaviour
{
    private int a;
    public static Linguas ling;

    [Header("Scripter Checker")] public string quemChecar;
    public int ateQuanto;

    public GameObject SoOrganizando;
    public Font Fonte;
    public Text Pt_En;
    public Transform canvas;

    [Header("Textos da Ui"), Space(5f)]
    public Text[] UiMenu = new Text[7];
    public GameObject[] MenuDaVergonha = new GameObject[5];
    public Text[] UiTitulos = new Text[6];
    public Text[] OpcoesSettingsTexts = new Text[4];

    public static Dictionary<string, string[]> Pt;
    public static Dictionary<string, string[]> En;


    /// <summary>
    /// Each of these is a rectangular array, so every row has the same number of columns.
    /// </summary>
    public static string[,] Ui_Menu;
    public static string[,] Ui_Menu_titulos;
    public static string[,] Senha;
    public static string[,] Messenger_Usuario;

    public static string[,] Aviso;
    public static string[,] Aviso_Opcao;
    public static string[,] Pastas;
    public static string[,] PassTime;
    public static string[,] Aviso_Video;
    public static string[,] OpcoesSettings;
    public static string[,] Restinho;

    public static string[,] Files;
    public static string[,] Files_Interno;

    public static string[,] Loopanic;

    public static string[,] NovaMensagem;

    public static string[,] OFim;
    public static string[,] CaiuNet;
    public static string[,] BaixandoFake;
    public static string[,] Cat;

    public static string[,] Emergency;
    public static string[,] Reset;

    public static string[,] Creditos;

    [Header("Referências")]
    public Load_Save load_save;
}
