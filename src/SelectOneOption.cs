/*
 * Counts presses of one option button in the static but1 and shows the button and send images on
 * each press. Normalizar restores bloc1's height to 160, raises iSend1's alpha, zeroes the counter
 * and hides both images.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class SelectOneOption : MonoBehaviour
{
	//dados que vai aparecer na box de opção
	public Image iBut1;
	public Image iSend1;
	public Image bloc1;
	public Color normal;
	public Color selecionado;
	public Text tBut1;
	public int b1;

	bool butDoisApertado = false;

	/// <summary>
	/// Static, so presses on any SelectOneOption add to the same count until Normalizar resets it.
	/// </summary>
	public static int but1= 0;

	void OnEnable()
	{
	}
    public void Botao1()
    {
        StartCoroutine(botao1c());
    }

    IEnumerator botao1c()
	{
		but1++;

		iBut1.gameObject.SetActive(true);
		iSend1.gameObject.SetActive(true);

		if (but1==2)
		{
            print("pegou 2 sim");
            yield return Tempo.M02;
		}
	}

	IEnumerator Translate1()
	{
		int i = 0;
		float calc = 160;
		while (i != 16) 
		{
			iSend1.color = new Color(iSend1.color.r, iSend1.color.g,
				iSend1.color.b, iSend1.color.a - 0.1f);
			calc -= 10;
			i++;
			yield return Tempo.M05;
		}
	}

	public void Normalizar()
	{
		bloc1.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 160);

		iSend1.color = new Color(iSend1.color.r, iSend1.color.g,
			iSend1.color.b, iSend1.color.a + 1);
	
		but1 = 0;
		iBut1.gameObject.SetActive(false);
		iSend1.gameObject.SetActive(false);
	}
}
