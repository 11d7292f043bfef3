/*
 * Help enables the collider and blinks the text between blank and HE:LP, then shows 00:00 and
 * disables the collider; a click before that calls file_image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Clock : MonoBehaviour
{
	public BoxCollider2D collideru;
	public Text relogio;
	public File_Images file_image;
	public float tempototal;
	public float tempociclo;

	public void Help()
	{
		collideru.enabled = true;
		StartCoroutine (Piscar ());
	}

	IEnumerator Piscar()
	{
		WaitForSeconds time = new WaitForSeconds (tempociclo / 2);
		// Each cycle lasts tempociclo, made of two half waits; for example, tempototal 10 and
		// tempociclo 2 give 5 blinks over 10 seconds.
		for (int i = 0; i < (int)tempototal / tempociclo; i++) 
		{
			relogio.text = " ";
			yield return time;
			relogio.text = " HE:LP";
			yield return time;
		}
		relogio.text = " 00:00";
		collideru.enabled = false;
	}

	public void OnMouseUpAsButton()
	{
		file_image.HelpTextOnMouseDownAsButton (string.Empty);
	}
}
