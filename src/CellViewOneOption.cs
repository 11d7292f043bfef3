/*
 * Single-option answer cell: SetData fills the button label from OptionOneData. On enable, the
 * block and its label fade in together, and button clicks are passed on to the CellView events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CellViewOneOption : CellView
{
    private OptionOneData _optionData;
    public Text opcao1;
    public SelectOneOption SO;
    public Image bloc1;

    public override void SetData(Data data)
    {
        base.SetData(data);
        _optionData = data as OptionOneData;
        opcao1.text = _optionData.opcao1;
        transform.position = new Vector3(transform.position.x, transform.position.y, 120f);
    }

    void LateUpdate()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, 120f);
    }

    void OnEnable()
    {
        StartCoroutine(Fade());
    }
    IEnumerator Fade()
    {
        // SO.Normalizar runs before the wait. Both graphics are then reset to transparent and
        // raised by 0.2 per Tempo.M04 step, which takes five steps from 0 to 1.
        SO.Normalizar();
        yield return Tempo.M05;
        
        bloc1.color = new Color(bloc1.color.r, bloc1.color.g, bloc1.color.b, 0f);
        opcao1.color = new Color(opcao1.color.r, opcao1.color.g, opcao1.color.b, 0f);

        while (bloc1.color.a != 1)
        {
            bloc1.color = new Color(bloc1.color.r, bloc1.color.g, bloc1.color.b, bloc1.color.a + 0.2f);
            opcao1.color = new Color(opcao1.color.r, opcao1.color.g, opcao1.color.b, opcao1.color.a + 0.2f);
            yield return Tempo.M04;
        }
    }

    public void CellButtonText_OnClick(string value)
    {
        // The event is raised only when something has subscribed; with no listener the click does
        // nothing.
        if (cellButtonTextClicked != null)
        {
            cellButtonTextClicked(value);
        }
    }

    public void CellButtonFixedInteger_OnClick(int value)
    {
        print("oi, estou dentro do evento" + value);
        // Same rule for the integer event, after the value is printed to the log.
        if (cellButtonFixedIntegerClicked != null)
        {
            cellButtonFixedIntegerClicked(value);
        }
    }
}
