/*
 * Runs a small second player beside MusicPlayer2. PLayOut pauses the main player if it is playing,
 * shows the panel, loads one of two clips picked by M and starts it through Back.
 * ChacagemMiniPlayer waits for the clip to stop, then shows the play sprite on MPlayer_Play1;
 * Play, Back and Loop start or stop it by name. Exit turns looping off, resumes the main player if
 * PLayOut paused it, and hides the panel.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class MPlayer_Master : MonoBehaviour {

    public GameObject mPLayer;
    public Text title;
    public AudioSource sourceDoPlayerPrincipal;
    public AudioSource source;
    public AudioClip Music1;
    public AudioClip Music2;
    public List<AudioClip> ClipsM = new List<AudioClip>();
    public MPlayer_Play1 MPP_Play;
    public MPlayer_Loop MMP_Loop;
    public MusicPlayer2 MP2;
    private void Awake ()
    {
        // Clips are indexed by M's order, so Music1 must come first for aaa (0) and Music2 second
        // for aaaHD (1).
        ClipsM.Add(Music1);
        ClipsM.Add(Music2);
    }

    public enum M
    {
        aaa, aaaHD
    }

    public bool estavaTocando, foiPausado, loop;

    public void PLayOut(M i)
    {
        if (sourceDoPlayerPrincipal.isPlaying)
        {
            MP2.Pause();
            estavaTocando = true;
        }

        source.enabled = true;

        title.text = i == M.aaa ? "aaa.mp3" : "aaaHD.mp3";
        mPLayer.SetActive(true);

        source.clip = ClipsM[(int)i];
        Back();

        StartCoroutine("ChacagemMiniPlayer");
    }

    IEnumerator ChacagemMiniPlayer()
    {
        while (source.isPlaying)
            yield return null;

        MPP_Play.x.sprite = MPP_Play.playNPress;
    }

    public void Play()
    {
        if (foiPausado)
        {
            source.UnPause();
            foiPausado = false;
            StartCoroutine("ChacagemMiniPlayer");
        }
        else if (!source.isPlaying)
            Back();
        else
        {
            foiPausado = true;
            StopCoroutine("ChacagemMiniPlayer");
            source.Pause();
        }
    }

    public void Back()
    {
        source.Stop();
       source.Play();
        StartCoroutine("ChacagemMiniPlayer");
    }

    public void Loop()
    {
        // A looping source never stops, so the end watcher is stopped while loop is on and started
        // again when loop is turned off.
        if (!loop)
        {
            loop = true;
            source.loop = true;
            StopCoroutine("ChacagemMiniPlayer");       
        }
        else
        {
            loop = false;
            source.loop = false;
            StartCoroutine("ChacagemMiniPlayer");
        }
    }

    public void Exit()
    {
        if (loop)
        {
            // Goes through the loop button's click handler so the button's sprite and the loop
            // flag are both reset.
            MMP_Loop.OnMouseUpAsButton();
        }
        if (estavaTocando)
        {
            MP2.Play();
            estavaTocando = false;
        }

        source.Stop();
        foiPausado = false;
        source.Stop();
        StopCoroutine("ChacagemMiniPlayer");
        mPLayer.SetActive(false);
        source.enabled = false;
    }
}
