/*
 * Each frame strips one trailing space from InputField a's text.
 */
using UnityEngine.UI;
using UnityEngine;

public class RemoveSpaceInput : MonoBehaviour {

	public InputField a;

    void Update ()
    {
        if (a.text.EndsWith(" "))
        {
			print("entrou");
            a.text = a.text.Remove(a.text.Length-1);
        }
    }
}
