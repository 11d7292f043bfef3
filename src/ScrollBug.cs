/*
 * When musicas is called it sets MusicButtonPrefab.scrolling, so a row's click does nothing until
 * the next press clears it.
 */
using UnityEngine;

public class ScrollBug : MonoBehaviour {

	public void musicas () {
		MusicButtonPrefab.scrolling = true;
	}
}
