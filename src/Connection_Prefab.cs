/*
 * Shows a panel that fades in while the x image blinks, and turns itself off seven seconds after
 * enable. The especial variant counts down in the text once a second, in Portuguese or English by
 * LC.ling, then fades out and deactivates the object tagged TRUMP. The normal variant writes a
 * fixed two-line text and fades out after the blinking.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Connection_Prefab : MonoBehaviour
{
	public Image back, tela, x;
	public Text text;
	public bool especial;
	GameObject trump;

	public void OnEnable()
	{
		// FindGameObjectWithTag returns null when no active object has the tag, so both later uses
		// check for null.
		trump = GameObject.FindGameObjectWithTag ("TRUMP");
		if (trump != null) 
		{
			trump.SetActive (true);
		}

		if (especial) 
		{
            // Each Alpha call also starts Desativar, so this fade-in by itself turns the object
            // off seven seconds after enable.
            Alpha(1f, 0.7f);
			StartCoroutine(Contagem());
			StartCoroutine(Piscar(false, 0.5f));
		} else 
		{
            Alpha(1f, 0.7f);
			StartCoroutine (Piscar (true, 0.5f));
			if (LC.ling == LC.Linguas.pt) {
				text.text = LC.CaiuNet [0, 2] + "\n" + LC.CaiuNet [0, 3];
			} else {
				text.text = LC.CaiuNet [1, 2] + "\n" + LC.CaiuNet [1, 3];
			}
		}
	}

	/// <summary>
	/// Ten waits of time seconds, 5 seconds at the 0.5 default, toggle x off and on five times
	/// before the optional fade-out.
	/// </summary>
	IEnumerator Piscar(bool desaparecer = false, float time = 0.5f)
	{
		yield return new WaitForSeconds(time);
		x.enabled = false;
		yield return new WaitForSeconds(time);
		x.enabled = true;
		yield return new WaitForSeconds(time);
		x.enabled = false;
		yield return new WaitForSeconds(time);
		x.enabled = true;
		yield return new WaitForSeconds(time);
		x.enabled = false;
		yield return new WaitForSeconds(time);
		x.enabled = true;
		yield return new WaitForSeconds(time);
		x.enabled = false;
		yield return new WaitForSeconds(time);
		x.enabled = true;
		yield return new WaitForSeconds(time);
		x.enabled = false;
		yield return new WaitForSeconds(time);
		x.enabled = true;

		if (desaparecer) 
		{
            Alpha(0f, 0.7f);
		}
	}

	void Alpha(float alpha, float time = 2f)
	{
		LeanTween.alpha (back.transform as RectTransform, alpha, time);
		LeanTween.alpha (tela.transform as RectTransform, alpha, time);
		LeanTween.alpha (x.transform as RectTransform, alpha, time);
		LeanTween.textAlpha(text.transform as RectTransform, alpha, time);
		StartCoroutine (Desativar ());
	}

	IEnumerator Desativar()
	{
		// Deactivating the object also stops its running coroutines, so anything still pending is
		// dropped.
		yield return new WaitForSeconds (7f);
		gameObject.SetActive (false);
	}

	IEnumerator Contagem()
	{
		// The text shows 5 one second after enable and counts down each second, so the fade-out
		// starts at about 6 seconds, before the first Desativar fires at 7.
		yield return Tempo.S1;
		if (LC.ling == LC.Linguas.pt) 
		{
			text.text = LC.CaiuNet [0, 2] + "\n" + LC.CaiuNet [0, 1] + "em 5...";
			yield return Tempo.S1;
			text.text = LC.CaiuNet [0, 2] + "\n" + LC.CaiuNet [0, 1] + "em 4...";
			yield return Tempo.S1;
			text.text = LC.CaiuNet [0, 2] + "\n" + LC.CaiuNet [0, 1] + "em 3...";
			yield return Tempo.S1;
			text.text = LC.CaiuNet [0, 2] + "\n" + LC.CaiuNet [0, 1] + "em 2...";
			yield return Tempo.S1;
			text.text = LC.CaiuNet [0, 2] + "\n" + LC.CaiuNet [0, 1] + "em 1...";
			yield return Tempo.S1;
			text.text = LC.CaiuNet [0, 2] + "\n" + LC.CaiuNet [0, 1] + "...";
            Alpha(0f, 0.7f);
		} else 
		{
			text.text = LC.CaiuNet [1, 2] + "\n" + LC.CaiuNet [1, 1] + "in 5...";
			yield return Tempo.S1;
			text.text = LC.CaiuNet [1, 2] + "\n" + LC.CaiuNet [1, 1] + "in 4...";
			yield return Tempo.S1;
			text.text = LC.CaiuNet [1, 2] + "\n" + LC.CaiuNet [1, 1] + "in 3...";
			yield return Tempo.S1;
			text.text = LC.CaiuNet [1, 2] + "\n" + LC.CaiuNet [1, 1] + "in 2...";
			yield return Tempo.S1;
			text.text = LC.CaiuNet [1, 2] + "\n" + LC.CaiuNet [1, 1] + "in 1...";
			yield return Tempo.S1;
			text.text = LC.CaiuNet [1, 2] + "\n" + LC.CaiuNet [1, 1] + "...";
            Alpha(0f, 0.7f);
		}
		if (trump != null)
		{
			trump.SetActive (false);
		}
	}
}
