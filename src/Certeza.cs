/*
 * Drives one modal dialog with three modes: a Yes/No question, a notice with only an Okay button,
 * or a password panel. MostrarAviso picks the mode from its flags. The answer goes back through
 * manterComoEsta and podeContinuar on the File_Images reference. The password panel has three
 * routes, checked in ButEnviar. On a miss, each route runs a coroutine that shows the error,
 * waits, then restarts itself in its ready state. OnDisable counts a close without a confirmed Yes
 * or an Okay-only notice as a No.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Certeza : MonoBehaviour {
	
	public Text text;
	public File_Images FI;
	public GameObject certeza;
	public GameObject butSim;
	public GameObject butNao;
	public GameObject butOkay;
	public GameObject aviso;
	[Header ("Coisas para a senha")]
	public GameObject senhaob;
	public GameObject avisoIncorreto;
	public GameObject butCancelar;
	public GameObject butEnviar;
	public GameObject senhaInput;
	public Text senhaField;
	public Text senhaHold;
	public Text tituloSenha;
	/// <summary>
	/// These flags select the password route: ButEnviar checks eUsuario first, then eSenhaLoopanic,
	/// and falls through to the camera password when both are false.
	/// </summary>
	bool eUsuario;
	bool eSenhaLoopanic;
	public GameObject canvasPai;
	public GameObject theEye;
	[Header ("Coisas para o usuario")]
	public Messenger_Master MessengerM;
	[Header ("Coisas para cheat")]
	public Load_Save load_save;
	public Set_Log log;
	/// <summary>
	/// butTempo becomes true once Yes is chosen or an Okay-only notice is shown. OnDisable reads it
	/// to decide whether to record a No, then resets it.
	/// </summary>
	public InputField a; bool butTempo = false;
	
	public void OnBecameVisible(){
		a.text = string.Empty;
	}
	
	/// <summary>
	/// Only the first true flag is honored, in the order lixo, apagarTudo, impossivelDeletar,
	/// senha, receberArquivo. With none set, the default question is shown. Example: lixo true with
	/// titulo "a.png" shows the Aviso row 0 text + "a.png ?" with Yes/No buttons.
	/// </summary>
	public void MostrarAviso (string titulo, bool lixo = false, bool apagarTudo = false, bool impossivelDeletar = false, bool senha = false, bool receberArquivo = false){
		a.text = string.Empty;
		// The notice panel is shown again and the password panel hidden only when the notice was
		// inactive, so a panel left over from a previous password prompt is cleared.
		if(aviso.activeInHierarchy == false){
			aviso.SetActive(true);
			senhaob.SetActive(false);
		}
		if(lixo){
			text.text = LC.Aviso[(int)LC.ling, 0] + titulo + " ?";
			AtivarEscolha(true);
		} else if (apagarTudo) {
			text.text = LC.Aviso[(int)LC.ling, 1];
			AtivarEscolha(true);
		} else if (impossivelDeletar) {
			text.text = titulo;
			AtivarEscolha(false);
		} else if (senha){
			// For a password, the titulo string itself picks the route: the localized camera
			// prompt, the literal "senha", or anything else, which is treated as a user name.
			if(titulo == LC.Senha[(int)LC.ling, 2]){ //SENHA PELO APP CÂMERA
				tituloSenha.text = titulo;
				eUsuario = false;
				eSenhaLoopanic = false;
				StartCoroutine(PrepararSenha());
			} else if(titulo == "senha") { //SENHA PARA CHEETOS
				tituloSenha.text = LC.Senha[(int)LC.ling, 2];
				eSenhaLoopanic = true;
				eUsuario = false;
				StartCoroutine(PrepararSenhaLoopanic());
			} else { //SENHA PARA USUARIOS
				print(titulo);
				tituloSenha.text = titulo;
				eUsuario = true;
				eSenhaLoopanic = false;
				StartCoroutine(PrepararUsuario());
			}
		} else if (receberArquivo) {
			text.text = "Novo arquivo recebido:\n " + titulo;
			AtivarEscolha(false);
		} else {
			text.text = LC.Aviso[(int)LC.ling, 2] + titulo + " ?";
			AtivarEscolha(true);
		}
	}
	
	/// <summary>
	/// true shows Yes/No. false shows only Okay and sets butTempo, so the later OnDisable does not
	/// record a No.
	/// </summary>
	void AtivarEscolha(bool escolha){
		if(escolha){
			butOkay.SetActive(false);
			butSim.SetActive(true);
			butNao.SetActive(true);
		} else {
			butTempo = true;
			butOkay.SetActive(true);
			butSim.SetActive(false);
			butNao.SetActive(false);
		}
	}
	
	/// <summary>
	/// butTempo is set before hiding, so OnDisable skips the automatic No.
	/// </summary>
	public void ButSim(){
		FI.manterComoEsta = false;
		FI.podeContinuar = true;
		butTempo = true;
		certeza.SetActive(false);
	}
	
	/// <summary>
	/// Sets podeContinuar just as ButSim does; only manterComoEsta differs between the two answers.
	/// </summary>
	public void ButNao(){
		FI.manterComoEsta = true;
		FI.podeContinuar = true;
		certeza.SetActive(false);
	}
	
	public void ButOkay(){
		certeza.SetActive (false);
	}

	/// <summary>
	/// Input is upper-cased before comparing, so matches ignore case. User route: a known user
	/// confirms. Three fixed codes instead save a flag or start the log coroutine, show a message,
	/// then return to the prompt. Anything else shows the error.
	/// </summary>
	public void ButEnviar(){
		if(eUsuario){
			if(MessengerM.ChecarUsuario(senhaField.text.ToUpper())){
				senhaField.text = string.Empty;
				ButSim();
			} else if(senhaField.text.ToUpper() == "3SPOOKY5ME"){
				// PlayerPrefs.Save writes the flag to storage at once, instead of waiting for the
				// application to quit.
				PlayerPrefsX.SetBool("spookyy", true);
				PlayerPrefs.Save();
				load_save.LoadSpooky();
				StartCoroutine(PrepararUsuarioFun(LC.Senha[(int)LC.ling, 6]));
			} else if(senhaField.text.ToUpper() == "FASSSSSSSST"){
				PlayerPrefsX.SetBool("skipper", true);
				PlayerPrefs.Save();
				load_save.LoadSkipper();
				StartCoroutine(PrepararUsuarioFun(LC.Senha[(int)LC.ling, 7]));
			} else if(senhaField.text.ToUpper() == "SENDLOG"){
				StartCoroutine(log.Imprimir());
				StartCoroutine(PrepararUsuarioFun(LC.Senha[(int)LC.ling, 8]));
			} else {
				StartCoroutine(PrepararUsuario(true));
			}
		} else if (eSenhaLoopanic){
			// The Loopanic route accepts rows 4 or 5 of the current language, or an empty field.
			if(senhaField.text.ToUpper() == LC.Senha[(int)LC.ling, 4] || senhaField.text.ToUpper() == LC.Senha[(int)LC.ling, 5] || senhaField.text == string.Empty){
				senhaField.text = string.Empty;
				ButSim();
			} else {
				StartCoroutine(PrepararSenhaLoopanic(true));
			}
		} else if (senhaField.text.ToUpper() == LC.Senha[0, 0] || senhaField.text.ToUpper() == LC.Senha[0, 1] || senhaField.text.ToUpper() == LC.Senha[1, 0] || senhaField.text.ToUpper() == LC.Senha[1, 1] || senhaField.text == string.Empty){
			// A matching password alone is not enough. Unless SenhaRecebida was recorded, the same
			// error cycle as a wrong password runs.
			if(Load_Save.LoadEventos(Messenger_Master.IntraEventos.SenhaRecebida)){
				senhaField.text = string.Empty;
				MessengerM.TheEye();
				MessengerM.Ativarusuario(Messenger_Master.Usuarios.Mad, true, false);
				ButSim();
			} else {
				StartCoroutine(PrepararSenha(true));
			}
		} else {
			StartCoroutine(PrepararSenha(true));
		}
		
	}
	
	public void ButCancelar(){
		ButNao();
	}
	
	/// <summary>
	/// Removes one trailing space per call. Example: "abc " becomes "abc", but "abc  " needs two
	/// calls.
	/// </summary>
	public void TirarEspaco(){
		print ("alterou");
		if(a.text.EndsWith(" ")){
			print("entrou");
			a.text = a.text.Remove(a.text.Length - 1);
		}
	}

	/// <summary>
	/// The default call resets the panel to its ready state. With incorreto true it shows the error
	/// and hides the inputs so nothing can be sent, waits Tempo.M30, then starts a default call to
	/// restore the panel.
	/// </summary>
	IEnumerator PrepararSenha(bool incorreto = false){
		if(incorreto == false){
			senhaHold.text = LC.Senha[(int)LC.ling, 2];
			avisoIncorreto.GetComponent<Text>().text = LC.Senha[(int)LC.ling, 3];
			senhaField.text = string.Empty;
			avisoIncorreto.SetActive(false);
			aviso.SetActive(false);
			senhaob.SetActive(true);
			butCancelar.SetActive(true);
			butEnviar.SetActive(true);
			senhaInput.SetActive(true);
		} else {
			senhaField.text = string.Empty;
			avisoIncorreto.SetActive(true);
			butCancelar.SetActive(false);
			butEnviar.SetActive(false);
			senhaInput.SetActive(false);
			yield return Tempo.M30;
			StartCoroutine(PrepararSenha());
		}
	}
	
	/// <summary>
	/// Same steps as PrepararSenha; its retry returns here rather than to the camera route.
	/// </summary>
	IEnumerator PrepararSenhaLoopanic(bool incorreto = false){
		if(incorreto == false){
			senhaHold.text = LC.Senha[(int)LC.ling, 2];
			avisoIncorreto.GetComponent<Text>().text = LC.Senha[(int)LC.ling, 3];
			senhaField.text = string.Empty;
			avisoIncorreto.SetActive(false);
			aviso.SetActive(false);
			senhaob.SetActive(true);
			butCancelar.SetActive(true);
			butEnviar.SetActive(true);
			senhaInput.SetActive(true);
		} else {
			senhaField.text = string.Empty;
			avisoIncorreto.SetActive(true);
			butCancelar.SetActive(false);
			butEnviar.SetActive(false);
			senhaInput.SetActive(false);
			yield return Tempo.M30;
			StartCoroutine(PrepararSenhaLoopanic());
		}
	}
	
	/// <summary>
	/// Shows the given message in the error slot with the inputs hidden, waits Tempo.S1M2, then
	/// returns to the user-name prompt.
	/// </summary>
	IEnumerator PrepararUsuarioFun(string text){
		senhaField.text = string.Empty;
		avisoIncorreto.GetComponent<Text>().text = text;
		avisoIncorreto.SetActive(true);
		butCancelar.SetActive(false);
		butEnviar.SetActive(false);
		senhaInput.SetActive(false);
		yield return Tempo.S1M2;
		StartCoroutine(PrepararUsuario());
	}

	/// <summary>
	/// Always clears the input and sets the user-name title. The rest runs only when senha is
	/// false, which every call here leaves at its default.
	/// </summary>
	IEnumerator PrepararUsuario(bool incorreto = false, bool senha = false){
		a.text = string.Empty;
		tituloSenha.text =  LC.Messenger_Usuario[(int)LC.ling, 4];
		if(senha == false){

			if(incorreto == false){
				senhaHold.text = LC.Messenger_Usuario[(int)LC.ling, 0];
				avisoIncorreto.GetComponent<Text>().text = LC.Messenger_Usuario[(int)LC.ling, 1];
				senhaField.text = string.Empty;
				avisoIncorreto.SetActive(false);
				aviso.SetActive(false);
				senhaob.SetActive(true);
				butCancelar.SetActive(true);
				butEnviar.SetActive(true);
				senhaInput.SetActive(true);
			} else {
				senhaField.text = string.Empty;
				avisoIncorreto.SetActive(true);
				butCancelar.SetActive(false);
				butEnviar.SetActive(false);
				senhaInput.SetActive(false);
				yield return Tempo.M30;
				StartCoroutine(PrepararUsuario());
			}
			
		}
	}
	
	/// <summary>
	/// A disable with no prior Yes or Okay-only notice records a No. butTempo is then cleared for
	/// the next dialog.
	/// </summary>
	public void OnDisable(){
		if(butTempo == false){
			ButNao();
		}
		butTempo = false;
	}
}
