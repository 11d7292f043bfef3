/*
 * Plays a staged download when clicked. OnEnable resets the icon, title and message. The click
 * disables the collider so the sequence cannot start twice. Sequencia then counts a label from 0
 * to 100 percent and switches to the finished sprite and message.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DownloadingFile : MonoBehaviour {

	public Image status;
	public Sprite baixar;
	public Sprite baixando;
	public Sprite baixado;
	public float tempo;
	public Text titulo;
	public Text mensagem;
	public Text porcentagem;
	public GameObject xes;
	public string pessoa;
	public BoxCollider2D bc;
	
	public void OnEnable(){
		print("FUI CHAMADO-------------------------------------------------------------");
		bc.enabled = true;
		porcentagem.gameObject.SetActive(false);
		xes.SetActive(false);
		titulo.text = LC.BaixandoFake[(int)LC.ling, 1];
		status.sprite = baixar;
		mensagem.text = pessoa + LC.BaixandoFake[(int)LC.ling, 2];
	}

	public void OnMouseUpAsButton () {
		StartCoroutine(Sequencia());
		bc.enabled = false;
	}
	
	IEnumerator Sequencia () {
		
		// One WaitForSeconds is reused for every step. The count makes 101 waits, so it takes
		// about 101 × tempo seconds; a tempo of 0.05 gives roughly five seconds.
		WaitForSeconds T = new WaitForSeconds(tempo);
		
		status.sprite = baixando;
		
		porcentagem.gameObject.SetActive(true); 
		porcentagem.text = "0%";
		
		for(int i = 0; i < 101; i++){
			yield return T;
			porcentagem.text = i + "%";
		}
		
		yield return Tempo.S1;
		
		porcentagem.gameObject.SetActive(false);
		
		status.sprite = baixado;
		
		mensagem.text = LC.BaixandoFake[(int)LC.ling, 0];
		
		xes.SetActive(true);
		
	}
}
