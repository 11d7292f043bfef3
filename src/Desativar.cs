/*
 * Hides or shows every object in quemDesativar together. When ativar is set, Ativar also passes it
 * to BOA.Barrinha after showing the list.
 */
using UnityEngine;

public class Desativar : MonoBehaviour {

	public GameObject[] quemDesativar;
	public GameObject ativar;
	public BarraOpenAll BOA;

	public void Desativarr () {
		
		for(int i = 0; i < quemDesativar.Length; i++){
			quemDesativar[i].SetActive(false);
		}
		
	}

	public void Ativar () {
	
		for(int i = 0; i < quemDesativar.Length; i++){
			quemDesativar[i].SetActive(true);
		}
		
		if(ativar != null){
			BOA.Barrinha(ativar, false, 0.05f, false, true);
		}
		
	}

}
