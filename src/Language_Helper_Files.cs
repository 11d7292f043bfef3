/*
 * Sets its Text to a localized file or folder name, picked by the first flag that is set, each
 * time the object is enabled. Most flags read LC.Files at [LC.ling, column], using columns 0–4 and
 * 10–14.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

//Esse programa serve para trocar os textos da UI do jogo em geral.
//Não É usado em menus de navegação.

public class Language_Helper_Files : MonoBehaviour {

	public Text text;

	[Header ("Onde Estou?")]
	public bool News;
	public bool Report;
	public bool Testemunho;
	public bool diairo;
	public bool flor;
	public bool game;
	public bool n1;
	public bool n2;
	public bool n3;
	public bool n4;
	public bool aaaHD;



	public void OnEnable () {

		text = GetComponent<Text> ();
		if (News) {
			text.text = LC.Files[(int)LC.ling, 0];
		}
		else if (Report) {
			text.text = LC.Files[(int)LC.ling, 1];
		}
		else if (Testemunho) {
			text.text = LC.Files[(int)LC.ling, 2];
		}
		else if (diairo) {
			text.text = LC.Files[(int)LC.ling, 3];
		}
		else if (flor) {
			text.text = LC.Files[(int)LC.ling, 4];
		}
		else if (game) {
			// game reads from the folder table, Pastas column 2, instead of Files.
			text.text = LC.Pastas[(int)LC.ling, 2];
		}
		else if (n1) {
			// n1 to n4 and aaaHD map to columns 10 to 14 in that order.
			text.text = LC.Files[(int)LC.ling, 10];
		}
		else if (n2) {
			text.text = LC.Files[(int)LC.ling, 11];
		}
		else if (n3) {
			text.text = LC.Files[(int)LC.ling, 12];
		}
		else if (n4) {
			text.text = LC.Files[(int)LC.ling, 13];
		}
		else if (aaaHD) {
			text.text = LC.Files[(int)LC.ling, 14];
		}
	}
}
