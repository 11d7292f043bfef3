/*
 * Awake builds a sibling Text of underscores that matches the label's character count, font, size,
 * colour and alignment; Start then places it at the label's local position, by default one font
 * size lower.
 */
using UnityEngine;
using UnityEngine.UI;

//Sublinha um texto: cria ao lado dele uma cópia feita de "_", um pouco abaixo
public class Underline : MonoBehaviour
{
    public bool casoEspecial;
    public float alturaEspecial;

    private Text texto;
    private Transform linha;

    void Awake()
    {
        texto = GetComponent<Text>();
        GameObject copia = new GameObject(gameObject.name + "(Clone)");
        copia.transform.SetParent(transform.parent);
        Text sublinhado = copia.AddComponent<Text>();
        sublinhado.text = new string('_', texto.text.Length);
        sublinhado.font = texto.font;
        sublinhado.fontSize = texto.fontSize;
        sublinhado.color = texto.color;
        sublinhado.alignment = texto.alignment;
        linha = copia.transform;
    }

    void Start()
    {
        // The shift is counted in font sizes: with fontSize 30 the line moves by -30, or by
        // alturaEspecial × 30 when casoEspecial is set.
        float altura = casoEspecial ? alturaEspecial : -1f;
        linha.localPosition = transform.localPosition + new Vector3(0f, altura * texto.fontSize, 0f);
    }
}
