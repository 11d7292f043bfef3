/*
 * Empty MonoBehaviour: Start and Update have no body.
 */
using UnityEngine;
using UnityEngine.UI;
	
public class File_Texts : MonoBehaviour 
{
	void Start () 
	{
	}

	void Update () 
	{

	}
}
