/*
 * On start it writes status text to a label, waits ten seconds, then plays a video from the app's
 * persistent data folder in full screen. If the file is not listed there, it downloads it first,
 * writes it to that path and plays it twice. It then shows each file in the folder for two
 * seconds. A download error ends the coroutine without playing anything.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.IO;
using System.Collections;

public class LoopSoOrganizandoActive : MonoBehaviour
{
    public GameObject SoOrganizando;
    public Text text;

    private string videoFile;
    private Color bgColor = Color.black;
    /// <summary>
    /// CancelOnInput lets a touch end playback. AspectFill fills the screen, keeps the aspect ratio
    /// and crops what does not fit.
    /// </summary>
    private FullScreenMovieControlMode controlMode = FullScreenMovieControlMode.CancelOnInput;
    private FullScreenMovieScalingMode scalingMode = FullScreenMovieScalingMode.AspectFill;

    void Start()
    {
        StartCoroutine(DownloadAndPlayVideo());
    }

    IEnumerator DownloadAndPlayVideo()
    {
        videoFile = Application.persistentDataPath + "/4P.mp4";
        string playVideoFile = videoFile;
        text.text = "2 partee";
        yield return new WaitForSeconds(5);
        text.text = Application.persistentDataPath + "/4P.mp4";
        yield return new WaitForSeconds(5);
        videoFile = Application.persistentDataPath + "/4P.mp4";

        text.text = videoFile;

        playVideoFile = videoFile;


        string[] files = Directory.GetFiles(Application.persistentDataPath);
        // Directory.GetFiles returns full paths, so the match needs exactly the string built
        // above, separator included.
        if (files.Contains(playVideoFile))
        {
            text.text = "Funciono manoooo";
            Handheld.PlayFullScreenMovie(playVideoFile, bgColor, controlMode, scalingMode);

        }
        else
        {
            text.text = "BAIXANDO lnk novo";
            WWW www = new WWW("http://downloads.example/game_extra/download?g=dc&f=4P.mp4");
            // progress runs from 0 to 1 and is shown raw, so it reads 0.5 at halfway.
            text.text = www.progress.ToString();
            yield return Tempo.S1;
            // Yielding null re-checks once per frame until the request finishes.
            while (!www.isDone)
            {
                yield return null;
                text.text = www.progress.ToString();
            }
            text.text = "passei do yeidl!";
            if (www != null && www.isDone && www.error == null)
            {
                // FileMode.Create replaces any existing file at this path with the whole response
                // body.
                FileStream fs = new FileStream(Application.persistentDataPath + "/4P.mp4", FileMode.Create);
                fs.Write(www.bytes, 0, www.bytes.Length);
                fs.Close();
            }
            else
            {
                yield break;
            }

            Handheld.PlayFullScreenMovie(playVideoFile, bgColor, controlMode, scalingMode);

            text.text = "VAMOS PARA O SEGUNDO PLAY";

            yield return new WaitForSeconds(5);

            Handheld.PlayFullScreenMovie(playVideoFile, bgColor, controlMode, scalingMode);

            // Lists the folder again, now including the downloaded file, and shows each entry for
            // two seconds.
            files = Directory.GetFiles(Application.persistentDataPath);
            int length = files.Length;
            for (int i = 0; i < length; i++)
            {
                text.text = files[i];
                yield return new WaitForSeconds(2);
            }
            text.text = "è isso ae";
        }
    }
}
