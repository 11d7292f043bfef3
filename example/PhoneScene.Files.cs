using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The phone's files part: the files window (path bar, trash mode, the folders), one prefab per file (File_Master) and per
// deleted song (Trash), the trash window's contents, the viewer's picture and text, the video wall and the mini player.
public static partial class PhoneScene
{
    static void Files()
    {
        // The path bar (hidden at the root), the folder back arrow and the trash-mode button (File_Path moves it).
        fp = filesWindow.AddComponent<File_Path>();
        fp.File_Master = fm;
        fp.Load_Save = loadSave;
        fp.path = Builder.Text("Path", filesWindow, "", false);
        fp.Traço = Builder.Image("Path Line", filesWindow, "path_line", false).gameObject;
        // The back arrow starts hidden, like the path, because the window opens at the root.
        fp.voltar = Builder.Button(Builder.Image("Folder Back", filesWindow, "arrow_back", false).gameObject, fp.Voltar).gameObject;
        Image trashMode = Builder.Image("Trash Mode", filesWindow, "trash_mode_off");
        File_Trash fileTrash = trashMode.gameObject.AddComponent<File_Trash>();
        fileTrash.FM = fm;
        fileTrash.x = trashMode;
        fileTrash.normal = Builder.Sprite("trash_mode_off");
        fileTrash.apagando = Builder.Sprite("trash_mode_on");
        fp.deletar = trashMode.gameObject;
        fi.File_trash = fileTrash;
        // The desktop must already hold a "Files" icon with SelectSquareFiles, or Find returns
        // null and this line throws.
        icones.transform.Find("Files").GetComponent<SelectSquareFiles>().FP = fp;

        // The folders: the files are clones of their prefabs; the root also holds the two folder entries.
        fm.FP = fp;
        fm.MP = mp2;
        fm.fileMasterGameObject = filesWindow;
        fm.rootPai = Builder.Obj("Root Folder", filesWindow);
        fm.novaPai = Builder.Obj("New Folder Content", filesWindow, false);
        fm.loopPai = Builder.Obj("Loopanic Folder Content", filesWindow, false);
        fm.gamePai = Builder.Obj("Game Folder Content", filesWindow, false);
        // Only the root holds the two folder entries; each folder's contents sit under its own
        // inactive parent.
        GameObject newFolder = Builder.Button(Builder.Image("New Folder", fm.rootPai, "folder").gameObject, fp.NovaPastaBut).gameObject;
        Builder.Text("New Folder Label", newFolder).gameObject.AddComponent<Language_Helper>().novaPasta = true;
        Builder.Text("Loopanic Folder Label", Builder.Button(Builder.Image("Loopanic Folder", fm.rootPai, "folder").gameObject, fp.LoopanicBut).gameObject, "Loopanic");

        // There are 19 entries, matching the length of fm.files and fm.existe below; adding a file
        // means changing both.
        fm.prefabs = new[]
        {
            FileItem("Vídeo 4", null, "file_video", p => p.Video4, h => h.n4 = true),
            FileItem("Vídeo 1", null, "file_video", p => p.Video1, h => h.n1 = true),
            FileItem("Tirinha", "Tirinha", "file_image", p => p.Tirinha),
            FileItem("aaa", "aaa.mp3", "file_music", p => p.Aaa),
            FileItem("News", null, "file_image", p => p.News, h => h.News = true),
            FileItem("Report", null, "file_image", p => p.Report, h => h.Report = true),
            FileItem("Testemunhos", null, "file_image", p => p.Testemonhos, h => h.Testemunho = true),
            FileItem("001", "001", "file_image", p => p.Zero001),
            FileItem("blas", "blas", "file_image", p => p.Blas),
            FileItem("aaaHD", null, "file_music", p => p.AaaHD, h => h.aaaHD = true),
            FileItem("Vídeo 3", null, "file_video", p => p.Video3, h => h.n3 = true),
            FileItem("Diario", null, "file_text", p => p.Diario, h => h.diairo = true),
            FileItem("Flower", null, "file_image", p => p.Flower, h => h.flor = true),
            FileItem("Loopanic", "Loopanic.exe", "icon_loopanic", p => p.Loopanic),
            FileItem("Game", null, "folder", p => p.Game, h => h.game = true),
            FileItem("Looptxt", "Loop.txt", "file_text", p => p.Looptxt),
            FileItem("Vídeo 2", null, "file_video", p => p.Video2, h => h.n2 = true),
            FileItem("LoopPasstxt", "LoopPass.txt", "file_text", p => p.LoopPasstxt),
            FileItem("SpookPanic", "SpookPanic.txt", "file_text", p => p.LoopSpookytxt),
        };
        // Every file is there at the start but the two Clarie sends (aaa.mp3, Vídeo 1).
        fm.files = new bool[19];
        for (int i = 0; i < fm.files.Length; i++)
        {
            // Both flags of a file are indexed by File_Master.File; every file starts present
            // except n1 and aaa.
            fm.files[i] = i != (int)File_Master.File.n1 && i != (int)File_Master.File.aaa;
        }
        // This is a copy, so later changes to files do not show in existe.
        fm.existe = (bool[])fm.files.Clone();
        fm.iLixo = op.iTrash;
        // The empty-trash sprite is whatever the trash icon shows now, so op's icon must already
        // have its sprite set.
        fm.lixoVazio = op.iTrash.sprite;
        fm.lixoCheio = Builder.Sprite("icon_trash_full");

        // The trash window lists the deleted files and songs; the desktop's trash icon (SelectSquare) refreshes it too.
        fm.hellPai = Builder.Obj("Trash Content", trashWindow);
        Trash trash = trashWindow.AddComponent<Trash>();
        trash.FM = fm;
        trash.MP = mp2;
        trash.musicas = new[]
        {
            FileItem("ForTheWorse", "For the worse", "file_music", p => p.ForTheWorse),
            FileItem("Despair", "Despair", "file_music", p => p.Despair),
            FileItem("Decision", "Decision", "file_music", p => p.Decision),
            FileItem("Mesmerize", "Mesmerize", "file_music", p => p.Mesmerize),
            FileItem("DrinkingAlone", "DrinkingAlone", "file_music", p => p.DrinkingAlone),
            FileItem("Isolation", "Isolation", "file_music", p => p.Isolation),
            FileItem("Shadowlands", "Shadowlands", "file_music", p => p.Shadowlands),
            FileItem("JazzBars", "JazzBars", "file_music", p => p.JazzBars),
        };
        // The desktop must already hold a "Trash" icon with SelectSquare.
        icones.transform.Find("Trash").GetComponent<SelectSquare>().trash = trash;

        // The viewer: a picture picked by name from its list (blank placeholders), or a text.
        visualizador.imagem = Builder.Image("Visualizer Image", visualizador.gameObject, null, false);
        visualizador.texto = Builder.Text("Visualizer Text", visualizador.gameObject, "", false);
        // There are 2 languages × 7 pictures, appended language by language, so a picture's index
        // is lingua * 7 + i; language 1, picture 2 is index 9.
        for (int lingua = 0; lingua < 2; lingua++)
        {
            for (int i = 0; i < 7; i++)
            {
                visualizador.imagens.Add(Builder.Sprite(LC.Files_Interno[lingua, i]));
            }
        }

        // The wall shown while a video plays.
        fi.TrumpsWall = Builder.Image("Video Wall", overlays, "video_wall", false).gameObject;

        // The mini player for aaa.mp3 / aaaHD.mp3: it pauses the music player's song and resumes it on exit.
        GameObject mini = Builder.Obj("Mini Player", overlays, false);
        mpm.mPLayer = mini;
        mpm.title = Builder.Text("Mini Player Title", mini);
        mpm.source = mpm.gameObject.AddComponent<AudioSource>();
        // The mini player's own source stays disabled until a song is played.
        mpm.source.enabled = false;
        // mp2's AudioSource must already exist, since this copies the reference now.
        mpm.sourceDoPlayerPrincipal = mp2.source;
        mpm.MP2 = mp2;
        mpm.Music1 = new AudioClip("aaa", 95);
        mpm.Music2 = new AudioClip("aaaHD", 190);
        // It starts with the same sprite object as pauseNPress, thanks to the sprite cache.
        Image image = Builder.Image("Mini Play", mini, "mini_pause");
        MPlayer_Play1 play = image.gameObject.AddComponent<MPlayer_Play1>();
        play.MMP = mpm;
        play.x = image;
        play.eff = effects;
        play.playNPress = Builder.Sprite("mini_play");
        play.playSPress = Builder.Sprite("mini_play_pressed");
        play.pauseNPress = Builder.Sprite("mini_pause");
        play.pauseSPress = Builder.Sprite("mini_pause_pressed");
        mpm.MPP_Play = play;
        image = Builder.Image("Mini Back", mini, "mini_back");
        MPlayer_Back backButton = image.gameObject.AddComponent<MPlayer_Back>();
        backButton.MMP = mpm;
        backButton.x = image;
        backButton.eff = effects;
        backButton.b1 = Builder.Sprite("mini_back");
        backButton.b2 = Builder.Sprite("mini_back_pressed");
        image = Builder.Image("Mini Loop", mini, "mini_loop");
        MPlayer_Loop loop = image.gameObject.AddComponent<MPlayer_Loop>();
        loop.MMP = mpm;
        loop.x = image;
        loop.eff = effects;
        loop.l1 = Builder.Sprite("mini_loop");
        loop.l2 = Builder.Sprite("mini_loop_on");
        mpm.MMP_Loop = loop;
        Builder.Button("Mini Exit", mini, "X", mpm.Exit);
    }

    // A file's prefab asset: its label (the title Prefabs reads: the first Text under the item) and its button, named
    // like the file, whose click calls its Prefabs method. Shown as "Name(Clone)" in a folder or in the trash.
    static GameObject FileItem(string name, string label, string icon, Func<Prefabs, UnityAction> click, Action<Language_Helper_Files> language = null)
    {
        GameObject item = Builder.Obj(name);
        // The label is made before the button so that it is the item's first Text. A null label
        // leaves the text empty; in both lists every such entry has a language helper to fill it.
        Text text = Builder.Text(name + " Label", item, label ?? "");
        if (language != null)
        {
            language(text.gameObject.AddComponent<Language_Helper_Files>());
        }
        GameObject button = Builder.Image(name, item, icon).gameObject;
        // Prefabs is added before click is called, so the listener is bound to this button's own
        // instance.
        Builder.Button(button, click(button.AddComponent<Prefabs>()));
        StandIn.Runtime.MakeAsset(item);
        return item;
    }
}
