using UnityEngine;
using UnityEngine.UI;

// Scene 1: the login screen (user, password, language boxes, log in) and the loading canvas shown after it.
public static class LoginScene
{
    public static void Build()
    {
        Load_Save loadSave = B.Obj("Load_Save").AddComponent<Load_Save>();

        GameObject loginCanvas = B.Obj("Login");
        Canvas login = loginCanvas.AddComponent<Canvas>();
        LoginLanguageHelper welcome = Helper(B.Text("Welcome", loginCanvas), loadSave);
        welcome.welcome = true;
        LoginLanguageHelper username = Helper(B.Text("Username", loginCanvas), loadSave);
        username.username = true;
        Text user;
        B.Input("User", loginCanvas, out user).text = "Isaac Morton";
        LoginLanguageHelper password = Helper(B.Text("Password", loginCanvas), loadSave);
        password.password = true;
        Text pass;
        B.Input("Pass", loginCanvas, out pass).text = "********";
        LoginLanguageHelper language = Helper(B.Text("Language", loginCanvas), loadSave);
        language.language = true;

        GameObject video = B.Image("Video", loginCanvas, "video_pt", false).gameObject;
        GameObject baixarVideo = B.Obj("Baixar Video", loginCanvas, false);
        LoopSoOrganizandoActive download = baixarVideo.AddComponent<LoopSoOrganizandoActive>();
        download.text = B.Text("Baixar Video Status", baixarVideo);

        Set_Language_login pt = Box("PT", loginCanvas, true, loadSave, video, baixarVideo);
        Set_Language_login en = Box("EN", loginCanvas, false, loadSave, video, baixarVideo);
        pt.SLL = en;
        en.SLL = pt;

        GameObject gifCanvas = B.Obj("Loading", null, false);
        Canvas gif = gifCanvas.AddComponent<Canvas>();
        LoginGif loginGif = gifCanvas.AddComponent<LoginGif>();
        loginGif.mask = (RectTransform)B.Image("Logo", gifCanvas, "logo").transform;
        loginGif.text = B.Text("Status", gifCanvas);
        loginGif.load = loadSave;
        loginGif.time = 0.2f;
        loginGif.timetext = 0.4f;

        Button button = B.Button("Log In", loginCanvas, null, null);
        LoginLanguageHelper log = Helper(B.Text("Log In Label", button.gameObject), loadSave);
        log.log = true;
        Login loginScript = button.gameObject.AddComponent<Login>();
        loginScript.a = user;
        loginScript.login = login;
        loginScript.gif = gif;
        button.onClick.AddListener(loginScript.ButPress);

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
        GameObject go = B.Obj(name, parent);
        B.Collider(go);
        Set_Language_login box = go.AddComponent<Set_Language_login>();
        box.pt = pt;
        box.loadSave = loadSave;
        box.checkBox = B.Image(name + " Box", go, "checkbox_empty");
        box.effect = B.Image(name + " Pressed", go, "pressed");
        box.checkBoxs = B.Sprite("checkbox_ticked");
        box.checkBoxn = B.Sprite("checkbox_empty");
        box.video = video;
        box.baixarVideo = baixarVideo;
        B.Text(name + " Label", go, name);
        return box;
    }
}
