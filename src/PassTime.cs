/*
 * Shows a clock overlay that fades in over 0.7 seconds, turns its hand 60 degrees eighteen times
 * (three full turns) with a pause of tempos seconds between steps, then fades out.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PassTime : MonoBehaviour
{
    public Vector3 rotation;
    public Transform ponteiro;
    public int tempoPulado;
    public Text text;
    public GameObject back, clock;

    [SerializeField]
    private float tempos;

    private void OnEnable()
    {
        Alpha(1, 0.7f);
        StartCoroutine(Rodar());
    }

    private void Alpha(float alpha, float time = 2f)
    {
        LeanTween.alpha(back.transform as RectTransform, alpha, time);
        LeanTween.alpha(clock.transform as RectTransform, alpha, time);
        LeanTween.alpha(ponteiro as RectTransform, alpha, time);
        LeanTween.textAlpha(text.transform as RectTransform, alpha, time);
        // Every call also starts Desativar, so the object is disabled 7 seconds after it is
        // enabled, which also stops Rodar if its steps take longer than that.
        StartCoroutine(Desativar());
    }

    private IEnumerator Desativar()
    {
        yield return new WaitForSeconds(7f);
        gameObject.SetActive(false);
    }

    private IEnumerator Rodar()
    {
        WaitForSeconds tempo = new WaitForSeconds(tempos);
        for (int i = 0; i < 3; i++)
            for (int a = 0; a < 6; a++)
            {
                rotation.Set(0, 0, 60);
                ponteiro.Rotate(rotation);
                yield return tempo;
            }
        Alpha(0, 0.7f);
    }

    private void ExibirTexto()
    {
        text.text = LC.PassTime[(int)LC.ling, 0];
    }
}
