/*
 * Switches a file-browser view among four folder panels held by File_Master, recording the current
 * one in local and updating the path label, its divider and the back and delete buttons to match.
 * The NovaPasta, Loopanic and Game entries first check File_Master.trash; when it is set, they
 * show a warning through File_Master.FI instead of moving. Entering NovaPasta or Game can first
 * show a prompt and wait on FI.Wait before going on. Voltar steps back one level, and every move
 * ends with Checar so the buttons follow local.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class File_Path : MonoBehaviour 
{
	public File_Master File_Master;
	public Text path;
	public GameObject Traço, voltar, deletar;
	public bool jaColocouSenha;
	public Load_Save Load_Save;
	/// <summary>
	/// World position of the delete button, captured in Start; Checar restores it whenever local is
	/// Root.
	/// </summary>
	Vector3 a;
	public enum Pasta {
		Root,
		NovaPasta,
		Loopanic,
		Game
	}
	public Pasta local;

	void Start(){
		a = deletar.transform.position;
	}

	void SetBarActive(bool x = true) {
		path.gameObject.SetActive(x);
		Traço.SetActive(x);
	}

	public void Checar(){
		if(local != Pasta.Root) {
			voltar.SetActive(true);
			// Outside Root only the local x changes, to -250, while y and z are kept.
			deletar.transform.localPosition = new Vector3(-250, deletar.transform.localPosition.y, deletar.transform.localPosition.z);
		}
		else {
			deletar.transform.position = a;
			voltar.SetActive(false);
		}
	}
	
	public void Root(){
		File_Master.rootPai.SetActive(true);
		File_Master.novaPai.SetActive(false);
		File_Master.loopPai.SetActive(false);
		File_Master.gamePai.SetActive(false);
		local = Pasta.Root;
		SetBarActive(false);
		// The row is the current language from LC.ling and column 0 is the Root folder name;
		// columns 1 and 2 are used for NovaPasta and Game.
		path.text = LC.Pastas[(int)LC.ling, 0];
		Checar();
	}

	public void NovaPastaBut() {
		StartCoroutine(NovaPasta());
	}
	IEnumerator NovaPasta() {
		if(File_Master.trash) {
			File_Master.FI.certeza.SetActive(true);
			File_Master.FI.Certeza.MostrarAviso(LC.Aviso[(int)LC.ling, 3],false,false,true,false,false);
			File_Master.FI.File_trash.OnMouseUpAsButton();
		}
		else {
			if(!Load_Save.LoadSenha()) {
				File_Master.FI.certeza.SetActive(true);
				File_Master.FI.Certeza.MostrarAviso(LC.Senha[(int)LC.ling, 2], false, false, false, true, false);
				// Suspends this coroutine until FI.Wait finishes, so manterComoEsta is read only
				// after the prompt is answered.
				yield return StartCoroutine(File_Master.FI.Wait());
				if(!File_Master.FI.manterComoEsta) {
					// When manterComoEsta stays true, nothing is saved and the view stays where it
					// was.
					Load_Save.SaveSenha();
					File_Master.rootPai.SetActive(false);
					File_Master.novaPai.SetActive(true);
					local = Pasta.NovaPasta;
					SetBarActive(true);
					path.text = LC.Pastas[(int)LC.ling, 1];
					Checar();
				}
			}
			else {
				File_Master.rootPai.SetActive(false);
				File_Master.novaPai.SetActive(true);
				local = Pasta.NovaPasta;
				SetBarActive(true);
				path.text = LC.Pastas[(int)LC.ling, 1];
				Checar();
			}
		}
	}

	public void LoopanicBut(){
		if(File_Master.trash) {
			File_Master.FI.certeza.SetActive(true);
			File_Master.FI.Certeza.MostrarAviso(LC.Aviso[(int)LC.ling, 4],false,false,true,false,false);
			File_Master.FI.File_trash.OnMouseUpAsButton();
		}
		else {
			File_Master.rootPai.SetActive(false);
			File_Master.loopPai.SetActive(true);
			local = Pasta.Loopanic;
			SetBarActive(true);
			path.text = "Loopanic";
			Checar();
		}
	}

	public void Game() {
		StartCoroutine(Game_Numerator());
	}
	IEnumerator Game_Numerator() {
		if(File_Master.trash) {
			File_Master.FI.certeza.SetActive(true);
			File_Master.FI.Certeza.MostrarAviso(LC.Aviso[(int)LC.ling, 3],false,false,true,false,false);
			File_Master.FI.File_trash.OnMouseUpAsButton();
		}
		else {
			if(!Load_Save.LoadSenhaLoop()) {
				File_Master.FI.certeza.SetActive(true);
				File_Master.FI.Certeza.MostrarAviso("senha", false, false, false, true, false);
				yield return StartCoroutine(File_Master.FI.Wait());
				if(!File_Master.FI.manterComoEsta) {
					Load_Save.SaveSenhaLoop();
					File_Master.loopPai.SetActive(false);
					File_Master.gamePai.SetActive(true);
					local = Pasta.Game;
					// Unlike NovaPasta and Loopanic, this step does not call SetBarActive, so the
					// bar keeps its current state; the path is the Loopanic prefix plus column 2.
					path.text = "Loopanic/" + LC.Pastas[(int)LC.ling, 2];
					Checar();
				}
			}
			else {
				File_Master.loopPai.SetActive(false);
				File_Master.gamePai.SetActive(true);
				local = Pasta.Game;
				path.text = "Loopanic/" + LC.Pastas[(int)LC.ling, 2];
				Checar();
			}
		}
	}
	
	public void Voltar(){
		// NovaPasta and Loopanic are one level below Root; any other value of local, Game
		// included, leads to Loopanic.
		if(local == Pasta.NovaPasta || local == Pasta.Loopanic) {
			SetBarActive(false);
			local = Pasta.Root;
			File_Master.rootPai.SetActive(true);
			File_Master.novaPai.SetActive(false); File_Master.loopPai.SetActive(false);
		}
		else {
			local = Pasta.Loopanic;
			File_Master.gamePai.SetActive(false); File_Master.loopPai.SetActive(true);
			path.text = "Loopanic";
		}
		// Runs after both branches so the back and delete buttons match the new local.
		Checar();
	}
}
