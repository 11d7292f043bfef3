/*
 * Fills one Text component with a localized string chosen by the first flag that is set, reading
 * LC's static tables at [LC.ling, fixed column]. Start and OnEnable run the same lookup. OnEnable
 * runs again each time the object is re-enabled, so the text follows language changes made while
 * it was hidden.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

//Esse programa serve para trocar os textos da UI do jogo em geral.
//Não É usado em menus de navegação.

public class Language_Helper : MonoBehaviour {

	public Text text;

	[Header ("Onde Estou?")]

	public bool tituloAvisoShutDown;
	public bool perguntaAvisoShutDown;
	public bool senhaTitulo;
	public bool adicionarTitulo;
	public bool novaPasta;
	public bool languageTitulo;
	public bool tituloAviso;
	public bool avisoPart1;
	public bool avisoPart2;
	public bool police;
	public bool fireman;

	void Start () {
		text = GetComponent<Text> ();
		if (tituloAvisoShutDown) {
			// tituloAvisoShutDown and tituloAviso both read Aviso column 6.
			text.text = LC.Aviso [(int)LC.ling, 6];
		}
		else if (perguntaAvisoShutDown) {
			text.text = LC.Aviso [(int)LC.ling, 5];
		}
		else if (senhaTitulo) {
			text.text = LC.Senha [(int)LC.ling, 2];
		}
		else if (adicionarTitulo) {
			text.text = LC.Messenger_Usuario [(int)LC.ling, 4];
		}
		else if (novaPasta) {
			text.text = LC.Pastas [(int)LC.ling, 1];
		}
		else if (languageTitulo) {
			// The entry is upper-cased, so the title shows in capitals whatever the case in the
			// table.
			text.text = LC.Restinho [(int)LC.ling, 0].ToUpper();
		}

		else if (tituloAviso) {
				text.text = LC.Aviso [(int)LC.ling, 6];
			}
			else if (avisoPart1) {
			text.text = LC.Aviso_Opcao [(int)LC.ling, 5];
			}
			else if (avisoPart2) {
			text.text = LC.Aviso_Opcao [(int)LC.ling, 6];
		}


	}





	/// <summary>
	/// On first activation this runs before Start, which then writes the same value again. police
	/// and fireman are handled only here.
	/// </summary>
	public void OnEnable () {
		text = GetComponent<Text> ();
		if (tituloAvisoShutDown) {
			text.text = LC.Aviso [(int)LC.ling, 6];
		} else if (perguntaAvisoShutDown) {
			text.text = LC.Aviso [(int)LC.ling, 5];
		} else if (senhaTitulo) {
			text.text = LC.Senha [(int)LC.ling, 2];
		} else if (adicionarTitulo) {
			text.text = LC.Messenger_Usuario [(int)LC.ling, 4];
		} else if (novaPasta) {
			text.text = LC.Pastas [(int)LC.ling, 1];
		} else if (languageTitulo) {
			text.text = LC.Restinho [(int)LC.ling, 0].ToUpper();
		}

		else if (tituloAviso) {
			text.text = LC.Aviso [(int)LC.ling, 6];
		} else if (avisoPart1) {
			text.text = LC.Aviso_Opcao [(int)LC.ling, 5];
		} else if (avisoPart2) {
			text.text = LC.Aviso_Opcao [(int)LC.ling, 6];
		} else if (police) {
			text.text = LC.Emergency [(int)LC.ling, 0];
		} else if (fireman) {
			text.text = LC.Emergency [(int)LC.ling, 1];
		}

	}
}
