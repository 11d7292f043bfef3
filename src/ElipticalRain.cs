/*
 * Each frame it rotates force by eulerAngles into newForce. It adds newForce to the rotation of
 * the first ten objects and moves them by the unrotated force.
 */
using UnityEngine;

public class ElipticalRain : MonoBehaviour {

    public Vector3 eulerAngles;
    public Vector3 force = new Vector3(1, 1, 0);
    public Vector3 newForce = new Vector3(1, 1, 0);
    public GameObject[] coisas;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        newForce = Quaternion.Euler(eulerAngles) * force;

        // coisas must hold at least ten objects; any entries after the tenth are left alone.
        for (int i = 0; i < 10; i++)
        {
            coisas[i].transform.eulerAngles += newForce;
            coisas[i].transform.position += force;
        }
	}
}
