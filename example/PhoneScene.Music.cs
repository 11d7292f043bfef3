using UnityEngine;
using UnityEngine.UI;

// The phone's music part: the player on "EventSystem" (MusicPlayer2), the song list, the player buttons and the click sounds.
public static partial class PhoneScene
{
    // The eight songs, in MusicPlayer2.Music order, with the names MusicButtonPrefab.TesteDeNome expects (seconds each).
    static readonly string[] songNames = { "For the worse", "Despair", "Decision", "Mesmerize", "DrinkingAlone", "Isolation", "Shadowlands", "JazzBars" };
    /// <summary>
    /// Parallel to songNames: entry i is the length of song i, so both arrays keep eight entries in
    /// the same order.
    /// </summary>
    static readonly float[] songLengths = { 185, 142, 163, 201, 176, 158, 214, 192 };

    static void Music()
    {
        // fm is created in Core, which Build runs before Music.
        mp2.FM = fm;
        // Writes into mp2.musics by index, so that array needs at least as many slots as songNames
        // has names.
        for (int i = 0; i < songNames.Length; i++)
        {
            mp2.musics[i] = new AudioClip(songNames[i], songLengths[i]);
        }
        // Owned at the start: every song but "For the worse", which Clarie sends later in the story.
        mp2.musicfile = new[] { false, true, true, true, true, true, true, true };
        // Same order as musicfile and songNames: index 0 is "For the worse" in all three.
        mp2.musicexiste = new[] { false, true, true, true, true, true, true, true };

        // The song list: a scroll holding the content the song buttons are created in; scrolling it calls ScrollBug.musicas.
        GameObject list = Builder.Obj("Song List", musicWindow);
        list.AddComponent<ScrollRect>().onValueChanged.AddListener(list.AddComponent<ScrollBug>().musicas);
        GameObject content = Builder.Obj("Content", list);
        mp2.content = content;
        mp2.CS = content.AddComponent<ChildSlave>();
        mp2.CS.MP = mp2;
        // ChildSlave receives the prefab SongButton builds, made once here.
        mp2.CS.MusicButton = SongButton();

        Player_Previous previous = PlayerButton<Player_Previous>("Previous", "previous");
        previous.S1 = Builder.Sprite("previous_pressed");
        previous.S2 = Builder.Sprite("previous");
        Player_Play play = PlayerButton<Player_Play>("Play", "play");
        play.PS1 = Builder.Sprite("play_pressed");
        play.PS2 = Builder.Sprite("play");
        play.paS1 = Builder.Sprite("pause_pressed");
        play.paS2 = Builder.Sprite("pause");
        // Only Play carries two sprite pairs, play and pause, and mp2 keeps a reference to it.
        mp2.PP = play;
        Player_Next next = PlayerButton<Player_Next>("Next", "next");
        next.S1 = Builder.Sprite("next_pressed");
        next.S2 = Builder.Sprite("next");
        Player_Loop loop = PlayerButton<Player_Loop>("Loop", "loop");
        loop.S1 = Builder.Sprite("loop_on");
        loop.S2 = Builder.Sprite("loop");
        Player_Trash trash = PlayerButton<Player_Trash>("Trash Mode", "trash");
        trash.S1 = Builder.Sprite("trash_on");
        trash.S2 = Builder.Sprite("trash");
        mp2.Player_Trash = trash;

        effects.clickDown = new AudioClip("click_down", 0.1f);
        effects.clickUp = new AudioClip("click_up", 0.1f);
        effects.hit = new AudioClip("hit", 0.3f);
        effects.hitSpooky = new AudioClip("hit_spooky", 0.3f);
        effects.point = new AudioClip("point", 0.3f);
        // spooky is the Set_Spooky row made in Settings, so Build must run Settings before Music.
        effects.spooky = spooky;

        Helpers();
    }

    // The song button prefab: its name (NomeM), the CD that shows playing/paused (CDimbolo) and the pressed effect.
    static GameObject SongButton()
    {
        GameObject song = Builder.Obj("Song");
        ((RectTransform)song.transform).sizeDelta = new Vector2(900, 120);
        Builder.Collider(song);
        MusicButtonPrefab button = song.AddComponent<MusicButtonPrefab>();
        button.Tocando = Builder.Sprite("cd_playing");
        button.NTocando = Builder.Sprite("cd");
        button.Pausado = Builder.Sprite("cd_paused");
        Builder.Image("effect", song, "pressed");
        Builder.Image("CDimbolo", song, "cd");
        Text name = Builder.Text("NomeM", song);
        name.gameObject.AddComponent<TextCenter>().anchor = TextAnchor.MiddleLeft;
        song.AddComponent<ResizeCollider>();
        StandIn.Runtime.MakeAsset(song);
        return song;
    }

    /// <summary>
    /// A player button on the music window, with its click area. MP, x and eff are named as
    /// strings, so renaming them in a button class is not caught at compile time. effects gets its
    /// clips later in Music, and the buttons see them through the same reference.
    /// </summary>
    static T PlayerButton<T>(string name, string sprite) where T : MonoBehaviour
    {
        Image image = Builder.Image(name, musicWindow, sprite);
        Builder.Collider(image.gameObject);
        T button = image.gameObject.AddComponent<T>();
        Builder.Field(button, "MP", mp2);
        Builder.Field(button, "x", image);
        Builder.Field(button, "eff", effects);
        return button;
    }
}
