/*
 * While a is active, checks its world z once per second and deactivates it when z drops below 40,
 * which also ends the loop.
 */
using UnityEngine;
using System.Collections;

public class DesativarHotline : MonoBehaviour {
	
	public GameObject a;

	public void OnEnable(){
		StartCoroutine(Desativar());
	}
	
	IEnumerator Desativar(){
		while(a.activeInHierarchy){
			yield return Tempo.S1;
			if(a.transform.position.z < 40){
				a.SetActive(false);
			}
		}	
	}
}
