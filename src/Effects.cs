/*
 * Plays UI sounds through a single AudioSource, and each call replaces its clip. Hit uses the
 * spooky clip when spooky.eeffects is set.
 */
using UnityEngine;

public class Effects : MonoBehaviour {

	public AudioClip clickDown;
	public AudioClip clickUp;
	public AudioClip hit;
	public AudioClip hitSpooky;
	public AudioClip point;
	public AudioSource source;
	bool pode = false;
	public Set_Spooky spooky;
	
	public void ClickDown () {
		source.clip = clickDown;
		source.Play();
	}
	
	public void ClickUp () {
	}
	
	public void Hit () {
		if(spooky.eeffects){
			source.clip = hitSpooky;
			source.Play();
		} else {
			source.clip = hit;
			source.Play();
		}
	}
	
	/// <summary>
	/// pode flips on every call, and the clip plays only when pode was already true. Starting from
	/// false, only the 2nd, 4th, 6th and later even calls are heard.
	/// </summary>
	public void Point () {
		if (pode){
			source.clip = point;
			source.Play();
		 	pode =! pode;
		} else {
			pode =! pode;
		}		
	}
}
