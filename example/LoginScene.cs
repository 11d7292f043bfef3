/*
 * Builds the login scene in code. One Load_Save component is shared by every language helper, both
 * language boxes and the loading animation. The scene has a login canvas with its labelled inputs
 * and PT/EN boxes, and a hidden loading canvas. The Log In button's Login component gets the user
 * name text and both canvases.
 */
using UnityEngine;
using UnityEngine.UI;

// Scene 1: the login screen (user, password, language boxes, log in) and the loading canvas shown after it.
public static class LoginScene
{
    public static void Build()
    {
        // Created first because every later helper, language box and the loading animation is
        // handed this same instance.
        Load_Save loadSave = Builder.Obj("Load_Save").AddComponent<Load_Save>();

        GameObject loginCanvas = Builder.Obj("Login");
        Canvas login = loginCanvas.AddComponent<Canvas>();
        LoginLanguageHelper welcome = Helper(Builder.Text("Welcome", loginCanvas), loadSave);
        welcome.welcome = true;
        LoginLanguageHelper username = Helper(Builder.Text("Username", loginCanvas), loadSave);
        username.username = true;
        Text user;
        // The out Text is the input's own text component, added after its placeholder, so it is
        // the second child; the preset value goes to the InputField itself.
        Builder.Input("User", loginCanvas, out user).text = "Isaac Morton";
        LoginLanguageHelper password = Helper(Builder.Text("Password", loginCanvas), loadSave);
        password.password = true;
        Text pass;
        Builder.Input("Pass", loginCanvas, out pass).text = "********";
        LoginLanguageHelper language = Helper(Builder.Text("Language", loginCanvas), loadSave);
        language.language = true;

        // Both start inactive and are handed to each language box built below.
        GameObject video = Builder.Image("Video", loginCanvas, "video_pt", false).gameObject;
        GameObject baixarVideo = Builder.Obj("Baixar Video", loginCanvas, false);
        LoopSoOrganizandoActive download = baixarVideo.AddComponent<LoopSoOrganizandoActive>();
        download.text = Builder.Text("Baixar Video Status", baixarVideo);

        Set_Language_login pt = Box("PT", loginCanvas, true, loadSave, video, baixarVideo);
        Set_Language_login en = Box("EN", loginCanvas, false, loadSave, video, baixarVideo);
        // The boxes can be linked only after both exist, since each needs a reference to the
        // other; PT is the one built with pt set to true.
        pt.SLL = en;
        en.SLL = pt;

        GameObject gifCanvas = Builder.Obj("Loading", null, false);
        Canvas gif = gifCanvas.AddComponent<Canvas>();
        LoginGif loginGif = gifCanvas.AddComponent<LoginGif>();
        loginGif.mask = (RectTransform)Builder.Image("Logo", gifCanvas, "logo").transform;
        loginGif.text = Builder.Text("Status", gifCanvas);
        loginGif.load = loadSave;
        loginGif.time = 0.2f;
        loginGif.timetext = 0.4f;

        // Built with no label and no listener: the label comes from the language helper added
        // next, and ButPress can only be bound once the Login component exists.
        Button button = Builder.Button("Log In", loginCanvas, null, null);
        LoginLanguageHelper log = Helper(Builder.Text("Log In Label", button.gameObject), loadSave);
        log.log = true;
        Login loginScript = button.gameObject.AddComponent<Login>();
        loginScript.a = user;
        loginScript.login = login;
        loginScript.gif = gif;
        button.onClick.AddListener(loginScript.ButPress);

        // Gathered only after the Log In label exists; both boxes get the same array, so each can
        // reach all five helpers.
        LoginLanguageHelper[] helpers = { welcome, username, password, language, log };
        pt.LH = helpers;
        en.LH = helpers;
    }

    static LoginLanguageHelper Helper(Text text, Load_Save loadSave)
    {
        LoginLanguageHelper helper = text.gameObject.AddComponent<LoginLanguageHelper>();
        helper.load_save = loadSave;
        return helper;
    }

    // A language box: click area with its pressed effect and its check box.
    static Set_Language_login Box(string name, GameObject parent, bool pt, Load_Save loadSave, GameObject video, GameObject baixarVideo)
    {
        GameObject go = Builder.Obj(name, parent);
        Builder.Collider(go);
        Set_Language_login box = go.AddComponent<Set_Language_login>();
        box.pt = pt;
        box.loadSave = loadSave;
        // Every box starts with the empty sprite whatever its language; because Builder.Sprite
        // caches by name, this is the same Sprite object as checkBoxn.
        box.checkBox = Builder.Image(name + " Box", go, "checkbox_empty");
        box.effect = Builder.Image(name + " Pressed", go, "pressed");
        box.checkBoxs = Builder.Sprite("checkbox_ticked");
        box.checkBoxn = Builder.Sprite("checkbox_empty");
        box.video = video;
        box.baixarVideo = baixarVideo;
        Builder.Text(name + " Label", go, name);
        return box;
    }
}
