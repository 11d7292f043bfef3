/*
 * On button press, activates the gif canvas object and deactivates the login canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class Login : MonoBehaviour {

    public Text a;
    public Canvas login;
    public Canvas gif;

	public void ButPress()
	{
        gif.gameObject.SetActive(true);
        login.gameObject.SetActive(false);
	}

}
