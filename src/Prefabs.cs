/*
 * Routes clicks from item buttons to the File_Images component, passing along the label text
 * beside each button, and handles the language choice. Start resolves FI, MMP and lc by scene tag,
 * so the handlers rely on it having run first. Each content handler takes the first active Text
 * found under the button's parent and hands its string to one matching FI method; MudarLingua
 * instead changes the language through lc and closes the surrounding menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class Prefabs : MonoBehaviour {

    public File_Images FI;
    public MPlayer_Master MMP;
    public LC lc;

    /// <summary>
    /// FindGameObjectWithTag returns null when no active object has the tag, and the chained
    /// GetComponent call then throws NullReferenceException, so objects tagged File_image,
    /// MPlayerMaster and LC must be present and active.
    /// </summary>
    public void Start() {
        FI = GameObject.FindGameObjectWithTag("File_image").GetComponent<File_Images>();
        MMP = GameObject.FindGameObjectWithTag("MPlayerMaster").GetComponent<MPlayer_Master>();
        lc = GameObject.FindGameObjectWithTag("LC").GetComponent<LC>();
    }

    public void Tirinha() {
        // GetComponentInChildren searches the parent itself and then its children depth-first,
        // skipping inactive objects, so the label must be the first active Text under that parent;
        // if there is none, bbb is null and reading text throws.
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.TirinhaOnMouseDownAsButton(bbb.text);
    }

    /// <summary>
    /// Every handler below repeats this lookup; only the FI method that receives the label differs.
    /// </summary>
    public void News() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.NewsOnMouseDownAsButton(bbb.text);
    }

    public void Report() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.ReportOnMouseDownAsButton(bbb.text);
    }

    public void Testemonhos() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.TestemunhosOnMouseDownAsButton(bbb.text);
    }

    public void Zero001() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.Zero01OnMouseDownAsButton(bbb.text);
    }

    public void Blas() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.blasOnMouseDownAsButton(bbb.text);
    }

    public void Flower() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.FlowerOnMouseDownAsButton(bbb.text);
    }

    public void Looptxt() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.LooptextOnMouseDownAsButton(bbb.text);
    }

    public void LoopPasstxt() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.LoopPasstextOnMouseDownAsButton(bbb.text);
    }

    public void LoopSpookytxt() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.LoopSpookyOnMouseDownAsButton(bbb.text);
    }

    public void Diario() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.DiarioOnMouseDownAsButton(bbb.text);
    }

    public void Game() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.Gemao(bbb.text);
    }

    public void Video1() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.Video1OnMouseDownAsButton(bbb.text);
    }

    public void Video2() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.Video2OnMouseDownAsButton(bbb.text);
    }

    public void Video3() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.Video3OnMouseDownAsButton(bbb.text);
    }

    public void Video4() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.Video4OnMouseDownAsButton(bbb.text);
    }

    public void Aaa() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.Aaa(bbb.text);
    }

    public void AaaHD() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.AaaHD(bbb.text);
    }

    public void ForTheWorse() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.ForTheWorse(bbb.text);
    }

    public void Despair() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.Despair(bbb.text);
    }

    public void Decision() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.Decision(bbb.text);
    }

    public void DrinkingAlone() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.DrinkingAlone(bbb.text);
    }

    public void Mesmerize() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.Mesmerize(bbb.text);
    }

    public void Isolation() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.Isolation(bbb.text);
    }

    public void Shadowlands() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.Shadowlands(bbb.text);
    }

    public void JazzBars() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.JazzBars(bbb.text);
    }

    public void Loopanic() {
        Text bbb = transform.parent.GetComponentInChildren<Text>();
        FI.Loopanic(bbb.text);
    }

    public void MudarLingua(int qual) {
        // print is MonoBehaviour's shortcut to Debug.Log.
        print("prefab first");
        // The int from the button is cast straight to LC.Linguas, and C# does not check the value
        // against the defined members, so it must match one of them.
        lc.TrocarLinguagem((LC.Linguas)qual);
        // Climbs five parents from this button to the menu root; a shallower hierarchy makes one
        // parent null and throws NullReferenceException.
        GameObject a = transform.parent.parent.parent.parent.parent.gameObject;
        a.SetActive(false);
        // Its parent is hidden too, closing the container that holds the menu.
        a.transform.parent.gameObject.SetActive(false);
    }
}
