/*
 * Fills LC's static text tables once, before LC is first used, as rectangular arrays read as
 * [language, entry]. It then creates the Pt and En dialogue dictionaries that Hystory_Controller
 * reads by key and calls Dialogos. Every row must be as long as the other, so text absent in one
 * language stays an empty string and an entry keeps the same index in both.
 */
using System.Collections.Generic;

public partial class LC
{

    //---------------------------------------//
    //Os textos do jogo: linha 0 em português, linha 1 em inglês
    //---------------------------------------//

    static LC()
    {
        // Seven entries against six in Ui_Menu_titulos: the shut-down entry has a label but no
        // title.
        Ui_Menu = new string[,] {
            { "Messenger", "Música", "Arquivos", "Ajustes", "Lixeira", "Emergência", "Desligar" },
            { "Messenger", "Music", "Files", "Settings", "Trash", "Emergency", "Shut down" } };
        Ui_Menu_titulos = new string[,] {
            { "Messenger", "Música", "Arquivos", "Ajustes", "Lixeira", "Emergência" },
            { "Messenger", "Music", "Files", "Settings", "Trash", "Emergency" } };
        OpcoesSettings = new string[,] {
            { "Visual", "Jogo", "Idioma", "Sobre" },
            { "Visual", "Game", "Language", "About" } };
        // Entries 0 and 2 end with a space, so a word added after them stays apart.
        Aviso = new string[,] {
            { "Restaurar ", "Apagar tudo?", "Apagar ", "Não é possível apagar uma pasta.", "Não é possível apagar o Loopanic.", "Deseja desligar?", "Desligar" },
            { "Restore ", "Delete everything?", "Delete ", "Folders can't be deleted.", "Loopanic can't be deleted.", "Do you want to shut down?", "Shut down" } };
        // Only entries 5 and 6 hold text; the first five are empty in both languages.
        Aviso_Opcao = new string[,] {
            { "", "", "", "", "", "Sim", "Não" },
            { "", "", "", "", "", "Yes", "No" } };
        // Entries 1, 4 and 5 are the same in both rows, so they don't change with the language.
        Senha = new string[,] {
            { "ESPERANCA", "1509", "Senha", "Senha incorreta", "LOOP", "PANIC", "Modo assustador liberado", "Pular o tempo liberado", "Log gravado" },
            { "HOPE", "1509", "Password", "Wrong password", "LOOP", "PANIC", "Spooky mode unlocked", "Time skip unlocked", "Log saved" } };
        Messenger_Usuario = new string[,] {
            { "Nome do usuário", "Usuário não encontrado", "", "", "Adicionar usuário" },
            { "User name", "User not found", "", "", "Add user" } };
        Pastas = new string[,] {
            { "Raiz", "Nova Pasta", "Jogo" },
            { "Root", "New Folder", "Game" } };
        PassTime = new string[,] {
            { "Algum tempo depois..." },
            { "Some time later..." } };
        Restinho = new string[,] {
            { "Idioma" },
            { "Language" } };
        // Entries 5, 6, 8 and 9 are empty in both rows, and the last entry is the same in both.
        Files = new string[,] {
            { "Notícias", "Relatório", "Testemunhos", "Diário", "Flor", "", "", "Testemunhos", "", "", "Vídeo 1", "Vídeo 2", "Vídeo 3", "Vídeo 4", "aaaHD.mp3" },
            { "News", "Report", "Testimonies", "Diary", "Flower", "", "", "Testimonies", "", "", "Video 1", "Video 2", "Video 3", "Video 4", "aaaHD.mp3" } };
        // Mixes file names and full sentences; names such as tirinha_pt and tirinha_en, or 1P.mp4
        // and 1E.mp4, differ by row, so the language's row selects them.
        Files_Interno = new string[,] {
            { "tirinha_pt", "noticias", "relatorio", "testemunhos", "001", "blas", "flor",
              "Loopanic: ninguém chegou ao fim do loop.", "Querido diário, alguém mexeu no meu celular de novo.",
              "1P.mp4", "2P.mp4", "3P.mp4", "4P.mp4",
              "A senha do jogo é LOOP.", "Alguns dizem que 3SPOOKY5ME deixa tudo mais assustador.",
              "Ajuda: toque nos arquivos para abrir; a lixeira apaga e restaura.", "Loopanic - um jogo de Isaac Morton." },
            { "tirinha_en", "news", "report", "testimonies", "001", "blas", "flower",
              "Loopanic: nobody ever reached the end of the loop.", "Dear diary, someone used my phone again.",
              "1E.mp4", "2E.mp4", "3E.mp4", "4E.mp4",
              "The game's password is LOOP.", "Some say 3SPOOKY5ME makes everything spookier.",
              "Help: tap a file to open it; the trash deletes and restores.", "Loopanic - a game by Isaac Morton." } };
        // Entry 1 ends with a space so the word that follows stays apart.
        NovaMensagem = new string[,] {
            { "Nova mensagem", "de ", "---------- Novo chat ----------" },
            { "New message", "from ", "---------- New chat ----------" } };
        OFim = new string[,] {
            { "Você ficou com ela até o fim.", "Você deixou o estranho continuar.", "Créditos", "Continuar", "Recomeçar" },
            { "You stayed with her until the end.", "You let the stranger go on.", "Credits", "Continue", "Restart" } };
        // Entry 0 is empty in both languages and entry 1 ends with a space.
        CaiuNet = new string[,] {
            { "", "Reconectando ", "Sem conexão", "Verifique sua internet" },
            { "", "Reconnecting ", "No connection", "Check your internet" } };
        BaixandoFake = new string[,] {
            { "Arquivo baixado", "Download", " enviou um arquivo" },
            { "File downloaded", "Download", " sent you a file" } };
        //o chat da Cat Whisper lê ao contrário: linha 0 em inglês (Cat_MultipleCellsController)
        Cat = new string[,] {
            { "---------- New chat ----------" },
            { "---------- Novo chat ----------" } };
        Emergency = new string[,] {
            { "Polícia", "Bombeiros" },
            { "Police", "Firefighters" } };
        Reset = new string[,] {
            { "Apagar todo o progresso?", "", "Sim", "Não" },
            { "Erase all progress?", "", "Yes", "No" } };
        Creditos = new string[,] {
            { "Créditos" },
            { "Credits" } };

        // Created before Dialogos runs, since it adds to them; in each value the last entry is the
        // next key.
        Pt = new Dictionary<string, string[]>();
        En = new Dictionary<string, string[]>();
        Dialogos();
    }

    //As conversas de cada contato (chave -> falas..., próxima)
    static partial void Dialogos();
}
