/*
 * Every 5 seconds, starting at once, sets the z of each direct child of the object named Container
 * to lugarDasCells.z.
 */
using UnityEngine;

public class ZCorrector : MonoBehaviour
{
    public Transform cont;
    public Vector3 lugarDasCells = new Vector3();

    void Start()
    {
        cont = GameObject.Find("Container").GetComponent<Transform>();
        // The method is found by its string name, so renaming MudarPosiçãoZ stops the updates
        // silently.
        InvokeRepeating("MudarPosiçãoZ", 0, 5);
    }

    private void MudarPosiçãoZ()
    {
        foreach (Transform msg in cont)
        {
            msg.position = new Vector3(msg.transform.position.x, msg.transform.position.y, lugarDasCells.z);
        }
    }
}
