/*
 * Choice cell that shows ChoiceData.opcao and pins itself to z = 120, reapplied every LateUpdate
 * so the depth holds after anything moves it during the frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellViewChoice : CellView
{
    private ChoiceData _choiceData;
    public Text opcao;

    public override void SetData(Data data)
    {
        base.SetData(data);
        _choiceData = data as ChoiceData;
        opcao.text = _choiceData.opcao;
        transform.position = new Vector3(transform.position.x, transform.position.y, 120f);
    }

    void LateUpdate()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, 120f);
    }
}
