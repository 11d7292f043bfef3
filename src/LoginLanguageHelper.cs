/*
 * Sets the text of the Text component on this object from the saved language: Portuguese when the
 * saved value equals LC.Linguas.pt, English otherwise. Start is public so the login language
 * buttons can call it again after saving a new language, which relabels the text at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginLanguageHelper : MonoBehaviour {

    public Load_Save load_save;

    public bool username;
    public bool password;
    public bool language;
    public bool welcome;
    public bool log;
    // Use this for initialization
    public void Start () {
        // Requires a Text component on this same GameObject.
        Text audioHelper = gameObject.GetComponent<Text>();
        if(load_save.LoadLing() == (int)LC.Linguas.pt)
        {
            // The flags are tested in order and the first true one wins. With none set, the text
            // is left unchanged.
            if (username)
            {
                audioHelper.text = "USUÁRIO";
            }
            else if (password)
            {
                audioHelper.text = "SENHA";
            }
            else if (language)
            {
                audioHelper.text = "LINGUAGEM";
            }
            else if (welcome)
            {
                audioHelper.text = "BEM-VINDO";
            }
            else if (log)
            {
                audioHelper.text = "LOGAR";
            }
        }
        else
        {
            if (username)
            {
                audioHelper.text = "USERNAME";
            }
            else if (password)
            {
                audioHelper.text = "PASSWORD";
            }
            else if (language)
            {
                audioHelper.text = "LANGUAGE";
            }
            else if (welcome)
            {
                audioHelper.text = "WELCOME";
            }
            else if (log)
            {
                audioHelper.text = "LOG IN";
            }
        }
    }
}
