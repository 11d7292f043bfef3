/*
 * Copies anchor into the sibling Text's alignment every frame, in edit mode too, so the alignment
 * always follows the inspector field.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class TextCenter : MonoBehaviour {
	
	public TextAnchor anchor;
	private Text text;
	
	void Start () {
		text = gameObject.GetComponent<Text>();
	}
	

	void Update () {
		text.alignment = anchor;
	}
}
