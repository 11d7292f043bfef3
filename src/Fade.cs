/*
 * Shows a notification banner that fades in, holds, fades out, then deactivates itself and clears
 * messenger_master.ocupado. On enable it captures the notifying user from donoDaNot into AUX, so a
 * later click opens that user's chat. A click stops the fade and takes one of three routes. It
 * closes an open chat first, or uses the visible chat list, or backs out three times and opens the
 * messenger before choosing the chat.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Fade : MonoBehaviour {
	
	public RectTransform text;
	public RectTransform image;
	public RectTransform text2;
	public Image Iimage;
	public Text Ttext;
	public Text Ttext2;
	public Messenger_Master messenger_master;
	public BackButton back;
	public ChatClose voltar;
	public GameObject chatList;
	public MessengerButton[] messengerBut;
	public Messenger_Master.Usuarios AUX;
	public SelectSquareAll sqa;
	/// <summary>
	/// Alpha 0 makes the banner start invisible before Fades raises it.
	/// </summary>
	public Color full = new Color(255,255,255,0);
	public Color fulltext;
	
	void OnEnable(){
		AUX = messenger_master.donoDaNot;
		gameObject.GetComponent<Image>().color = full;
		Iimage.color = full;
		Ttext.color = fulltext;
		Ttext2.color = fulltext;
		// Started by name so OnMouseUpAsButton can stop it with StopCoroutine("Fades").
		StartCoroutine("Fades");
	}
	
	IEnumerator Fades() {
		if(text != null){
			LeanTween.alphaText(text, 1, 1);
		}
		if(text2 != null){
			LeanTween.alphaText(text2, 1, 1);
		}
		if(image != null){
			LeanTween.alpha(image, 1, 1);
		}
		// Every tween here runs for one second toward alpha 1. After Tempo.S2M5 the same targets
		// tween back to 0.
		LeanTween.alpha(transform as RectTransform, 1, 1);
		
		yield return Tempo.S2M5;
		
		if(text != null){
			LeanTween.alphaText(text, 0, 1);
		}
		if(text2 != null){
			LeanTween.alphaText(text2, 0, 1);
		}
		if(image != null){
			LeanTween.alpha(image, 0, 1);
		}
		LeanTween.alpha(transform as RectTransform, 0, 1);
		
		// Waits only for tweens on this object itself, polling every Tempo.M55, before hiding the
		// banner.
		while (LeanTween.isTweening(gameObject)){
			yield return Tempo.M55;
		}
		
		gameObject.SetActive(false);
		messenger_master.ocupado = false;
	}
	
	public void OnMouseDown(){
		// Darkens to grey while pressed; the release handler resets the color.
		gameObject.GetComponent<Image>().color = new Color(50 / 255f, 50 / 255f, 50 / 255f);
	}
	
	public void OnMouseUpAsButton(){
		gameObject.GetComponent<Image>().color = new Color(255,255,255,0);
		Iimage.color = full;
		Ttext.color = fulltext;
		Ttext2.color = fulltext;
		StopCoroutine("Fades");
		// A usuario other than None means a chat is open, so it is closed before switching. A
		// visible chat list only needs the button press. Otherwise the code backs out three times
		// and opens the messenger.
		if(messenger_master.usuario != Messenger_Master.Usuarios.None){
			voltar.OnMouseUpAsButton();
			AbrirChat();
		} else if (chatList.activeInHierarchy){
			AbrirChat();
		} else {
			back.Voltar();
			back.Voltar();
			back.Voltar();
			StartCoroutine(AbrirMessenger());
		}
	}
	
	void AbrirChat(){
				// Maps the captured user to a fixed index in messengerBut, so the array needs at
				// least seven entries in that order. An unmatched user opens nothing, but the
				// banner still closes.
				switch (AUX)
			{
				case Messenger_Master.Usuarios.Clarie:
					messengerBut[2].OnMouseUpAsButton();
					break;
				case Messenger_Master.Usuarios.Rory:
					messengerBut[1].OnMouseUpAsButton();
					break;
				case Messenger_Master.Usuarios.Mad:
					messengerBut[4].OnMouseUpAsButton();
				    break;
				case Messenger_Master.Usuarios.Cat:
				    messengerBut[0].OnMouseUpAsButton();
					break;
				case Messenger_Master.Usuarios.Foster:
					messengerBut[5].OnMouseUpAsButton();
					break;
				case Messenger_Master.Usuarios.Tall:
					messengerBut[3].OnMouseUpAsButton();
					break;
				case Messenger_Master.Usuarios.Hot:
					messengerBut[6].OnMouseUpAsButton();
					break;
				default:

					break;
			}
			gameObject.SetActive(false);
		messenger_master.ocupado = false;
	}
	
	/// <summary>
	/// The chat button is pressed half a second after sqa's click, not in the same frame.
	/// </summary>
	IEnumerator AbrirMessenger() {
		sqa.OnMouseUpAsButton();
		yield return new WaitForSeconds(.5f);
		AbrirChat();
	}
}
