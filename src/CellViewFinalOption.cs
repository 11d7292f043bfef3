/*
 * Cell that shows the answer the player picked, from FinalOptionData.suaEscolha. It keeps z at 120
 * in SetData and again in every LateUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellViewFinalOption : CellView
{
    private FinalOptionData _finalOptionData;
    public Text localDaResposta;

    public override void SetData(Data data)
    {
        base.SetData(data);
        _finalOptionData = data as FinalOptionData;
        localDaResposta.text = _finalOptionData.suaEscolha;
        transform.position = new Vector3(transform.position.x, transform.position.y, 120f);
    }

    void LateUpdate()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, 120f);
    }
}
