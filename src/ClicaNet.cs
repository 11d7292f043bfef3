/*
 * Iniciar and Finalizar switch the collider that lets a click reach OnMouseUpAsButton, which calls
 * IntantBadConnection(false).
 */
using UnityEngine;
using UnityEngine.UI;

public class ClicaNet : MonoBehaviour
{
	public BoxCollider2D bc;
	public Messenger_Master MM;

	public void Iniciar()
	{
		bc.enabled = true;
	}

	public void Finalizar()
	{
		bc.enabled = false;
	}

	public void OnMouseUpAsButton()
	{
        MM.IntantBadConnection(false);
	}
}
