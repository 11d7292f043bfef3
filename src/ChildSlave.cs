/*
 * Keeps one music button child per clip of the MusicPlayer2 on the EventSystem object: Criar
 * builds them, GoodKill removes one and renumbers the later ones, and TrocarImagens swaps every
 * button's sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChildSlave : MonoBehaviour
{
    public GameObject MusicButton;
    public GameObject MusicButtondd;
    public MusicPlayer2 MP;
    public int i;
    public int x;

    private void Awake()
    {
        MP = GameObject.Find("EventSystem").GetComponent<MusicPlayer2>();
    }

    public void Kill(int a)
    {
        Destroy(transform.GetChild(a).gameObject);
    }

    public void GoodKill(int a, int qtos)
    {
        // Destroy is deferred to the end of the frame, so GetChild(a + 1) still finds the next
        // sibling; with a = 1 and qtos = 3, children 2 and 3 each lose one from their ID.
        Destroy(transform.GetChild(a).gameObject);
        while (a < qtos)
        {
            transform.GetChild(a + 1).GetComponent<MusicButtonPrefab>().ID--;
            a++;
        }
    }

    public void Criar(int qtos)
    {
        x = 0;
        for (i = 0; i < qtos; i++)
        {
            x++;
            MusicButtondd = Instantiate(MusicButton);
            MusicButtondd.GetComponent<MusicButtonPrefab>().enabled = true;
            MusicButtondd.transform.parent = transform;
            MusicButtondd.transform.localScale = MusicButton.transform.localScale;
            MusicButtondd.transform.localPosition = MusicButton.transform.localPosition;
            // Clips must hold at least qtos entries.
            MusicButtondd.GetComponent<MusicButtonPrefab>().SubsCS(i, MP.Clips[i].name);
        }
    }

    public void TrocarImagens()
    {
        foreach (Transform te in transform)
            te.GetComponent<MusicButtonPrefab>().TrocarSprite();
    }
}
