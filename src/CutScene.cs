/*
 * On enable, it shows trump, calls Voltar three times, opens the messenger and starts the isaac
 * coroutine. That coroutine overwrites up to 14 visible labels with repeated text while switching
 * the GlitchEffect on and off. It saves the original texts in coisasB and restores them at the
 * end, then hides trump and disables this component.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CutScene : MonoBehaviour {

	public BackButton backButton;
	public SelectSquareAll messenger;
	public Text[] coisasA;
	public string[] coisasB;
	public GameObject trump;
	public GlitchEffect bug;
	
	/// <summary>
	/// Each of the three Voltar calls has its own null check.
	/// </summary>
	public void OnEnable(){
		trump.SetActive(true);
		if(backButton != null){
			backButton.Voltar();
		}
		if(backButton != null){
			backButton.Voltar();
		}
		if(backButton != null){
			backButton.Voltar();
		}
		messenger.OnMouseUpAsButton();
		StartCoroutine(isaac());
	}
	
	IEnumerator isaac(){
	
		yield return Tempo.S1;
		// Both arrays need at least 14 entries. Labels with an inactive parent are skipped and not
		// saved, so the restore loop must skip the same ones or it would write stale coisasB
		// values.
		for(int i = 0; i<14; i++){
			if(coisasA[i].transform.parent.gameObject.activeInHierarchy){
				coisasB[i] = coisasA[i].text;
				coisasA[i].text = "Isaac";
				yield return Tempo.M60;
			}
		}
		bug.enabled = true;
		
		yield return Tempo.M20;
		bug.enabled = false;
		
		for(int i = 0; i<14; i++){
			if(coisasA[i].transform.parent.gameObject.activeInHierarchy){
				coisasA[i].text += "Isaac";
				yield return Tempo.M10;
			}
		}
		
		bug.enabled = true;
		
		yield return Tempo.M10;
		bug.enabled = false;
		for(int i = 0; i<14; i++){
			if(coisasA[i].transform.parent.gameObject.activeInHierarchy){
				coisasA[i].text += "Isaac";
				yield return Tempo.M10;
			}
		}
		
		yield return Tempo.M50;
		bug.enabled = true;
		
		yield return Tempo.M50;
		
		for(int i = 0; i<14; i++){
			if(coisasA[i].transform.parent.gameObject.activeInHierarchy){
				coisasA[i].text = coisasB[i];
			}
		}
		
		bug.enabled = false;
		
		trump.SetActive(false);
		
		// Because the component is disabled here, a later re-enable runs the whole sequence again
		// through OnEnable.
		GetComponent<CutScene>().enabled = false;
		
	}

}
