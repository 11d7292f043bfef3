public partial class LC
{

    //---------------------------------------//
    //As conversas: chave -> falas..., próxima
    //próxima: "7" (-> Cla_07), "7,8" (duas opções, cada uma [texto da opção, próxima]) ou um nó de evento ("5X,,")
    //---------------------------------------//

    static partial void Dialogos()
    {
        // Fills both language tables group by group, all through D, so every key gets a Portuguese
        // and an English array of the same shape.
        Clarie();
        ClarieB();
        ClarieC();
        TallStranger();
        Rory();
        Contatos();
    }

    //Uma entrada nas duas línguas; as falas separadas por |
    static void D(string chave, string proxima, string pt, string en)
    {
        // The next value is joined as one more '|' field before the split, so it always ends the
        // array: D("Cla_02", "4", "Um amigo do Isaac.", ...) stores { "Um amigo do Isaac.", "4" },
        // and Cla_01's two lines give three elements. An empty next value still leaves an empty
        // last element, so the length is always the number of lines plus one.
        Pt[chave] = (pt + "|" + proxima).Split('|');
        // Same build for English; since every entry below has as many '|' in pt as in en, both
        // arrays of a key have equal length and the next value at the same index.
        En[chave] = (en + "|" + proxima).Split('|');
    }

    /// <summary>
    /// Clarie's first part. Cla_01 offers 2 and 3; Cla_02 leads to 4, whose value "90X,," matches
    /// the key Cla_90X defined after it, while Cla_03 leads to 7, Cla_07.
    /// </summary>
    static void Clarie()
    {
        D("Cla_01", "2,3", "Alô?|Quem está com o celular do Isaac?", "Hello?|Who has Isaac's phone?");
        D("Cla_02", "4", "Um amigo do Isaac.", "A friend of Isaac.");
        D("Cla_03", "7", "Quem é você?", "Who are you?");
        // D never splits on commas, so "90X,," is stored whole, commas included, as the last
        // element.
        D("Cla_04", "90X,,", "Amigo? Ele nunca falou de você. Onde ele está?", "A friend? He never told me about you. Where is he?");
        D("Cla_90X", "5X,,", "Desculpe, precisei sair.", "Sorry, I had to go out.");
        D("Cla_07", "6X,,", "Sou a Clarie, namorada dele.", "I'm Clarie, his girlfriend.");
        //depois que o Rory termina a primeira parte
        D("Cla_05", "8", "O Rory disse que você respondeu.", "Rory said you answered him.");
        D("Cla_06", "8", "O Rory disse que posso confiar.", "Rory says I can trust you.");
        D("Cla_08", "48X,,", "Minha internet está estranha...", "My connection is acting up...");
        // Cla_48 leads to 10, which is written near the end of this method: the order of the D
        // calls does not follow the order of the dialogue.
        D("Cla_48", "10", "Voltou?", "Are you back?");
        D("Cla_49", "12", "Ainda estou aqui.", "I'm still here.");
        //"Ainda estou aqui.": o que ela conta do Isaac, até voltar ao 10
        D("Cla_12", "13,14", "Quer saber o que ele me disse?", "Do you want to know what he told me?");
        D("Cla_13", "16", "Quero.", "I do.");
        D("Cla_14", "24I,,", "Agora não.", "Not now.");
        D("Cla_16", "17,18", "Tudo ou só o começo?", "All of it or just the start?");
        // Cla_17 and Cla_18 lead to the same number with different letters, "15A,," and "15B,,",
        // while the key below is plain Cla_15.
        D("Cla_17", "15A,,", "Tudo.", "All of it.");
        D("Cla_18", "15B,,", "Só o começo.", "Just the start.");
        // Cla_15 and Cla_14 both end on "24I,,", and the key Cla_24 follows.
        D("Cla_15", "24I,,", "Ele disse que estava preso num loop.", "He said he was stuck in a loop.");
        D("Cla_24", "27I,,", "E que não conseguia sair.", "And that he couldn't get out.");
        D("Cla_27", "27I,,", "O resto eu conto depois.", "I'll tell you the rest later.");
        D("Cla_30", "27I,,", "Tudo bem, outra hora.", "All right, another time.");
        D("Cla_28", "74A,,", "E o Rory?", "What about Rory?");
        D("Cla_29", "20", "Vamos esperar.", "Let's wait.");
        D("Cla_20", "77I,,", "Está bem, vamos.", "All right, we wait.");
        D("Cla_74", "77I,,", "O Rory está com medo.", "Rory is scared.");
        D("Cla_77", "93X,,", "Eu falo com ele.", "I'll talk to him.");
        D("Cla_78", "19", "Deixe-o em paz.", "Leave him alone.");
        D("Cla_79", "91X,,", "Mais alguém sabe?", "Does anyone else know?");
        D("Cla_80", "61Y,,", "Estou com sono.", "I'm sleepy.");
        D("Cla_19", "70X,,", "Vou ligar para ele.", "I'll call him.");
        D("Cla_70", "31", "Ele não atendeu.", "He didn't answer.");
        D("Cla_92", "31", "Obrigada. Ele confia em você.", "Thanks. He trusts you.");
        D("Cla_91X", "31", "Só o Rory e eu.", "Only Rory and me.");
        D("Cla_61Y", "31", "Sua tela tremeu agora?", "Did your screen just shake?");
        // Cla_31 offers 32 and 33; Cla_32's "96X,," matches the key Cla_96X two lines down, which
        // offers 34 and 35 in turn.
        D("Cla_31", "32,33", "Você tem a senha dele?", "Do you have his password?");
        D("Cla_32", "96X,,", "Vou procurar.", "I'll look for it.");
        D("Cla_33", "21", "Não tenho.", "I don't.");
        D("Cla_96X", "34,35", "Achou alguma coisa?", "Did you find anything?");
        D("Cla_34", "22", "Uma pasta trancada.", "A locked folder.");
        D("Cla_22", "105I,,", "Vai abrir?", "Will you open it?");
        D("Cla_35", "21", "Nada.", "Nothing.");
        D("Cla_105", "21", "Vou abrir.", "I'll open it.");
        D("Cla_21", "98I,,", "Certo. E agora?", "Okay. What now?");
        D("Cla_106", "102X,,", "Melhor não.", "Better not.");
        D("Cla_102X", "103I,,", "Você tem razão.", "You're right.");
        D("Cla_98", "103I,,", "Me dê um minuto.", "Give me a minute.");
        D("Cla_109", "112X,,", "Vou esperar você.", "I'll wait for you.");
        D("Cla_110", "115X,,", "Me ajude com isso.", "Help me with this.");
        D("Cla_103", "120Y,,", "Então esqueça a pasta.", "Then forget the folder.");
        D("Cla_118X", "120Y,,", "Conseguiu abrir?", "Did you open it?");
        D("Cla_112X", "120Y,,", "Desculpe a demora.", "Sorry for the wait.");
        D("Cla_115X", "120Y,,", "Pronto, estou aqui.", "There, I'm here.");
        D("Cla_120Y", "120I,,", "Tem mais alguém nesta conversa?", "Is someone else in this chat?");
        D("Cla_132", "10", "Esquece. Foi só a rede.", "Never mind. Just the network.");
        D("Cla_10", "92X,,", "O Isaac fez uma música. Tome.", "Isaac made a song. Take it.");
        // Has no speaker prefix and an empty next value, so it is stored as { "Baixar", "" } and {
        // "Download", "" }.
        D("BAIXAR", "", "Baixar", "Download");
        D("Cla_92X", "60Y,,", "Ouça quando puder.", "Listen to it when you can.");
        // "FIM,," also ends Cla_E26, Ror_181, Fos_04 and Cat_04.
        D("Cla_60Y", "FIM,,", "Sua tela também piscou?", "Did your screen flicker too?");
    }

    /// <summary>
    /// Clarie's second part: keys carry B after the prefix, while next values mix plain numbers
    /// ("8", "12") with B-prefixed values ("B4,,", "B150,,").
    /// </summary>
    static void ClarieB()
    {
        // Two lines plus "B4,," make a three-element array; the English line has the same split.
        D("Cla_B03", "B4,,", "Voltei, desculpe.|Ele deixou mais um arquivo.", "I'm back, sorry.|He left one more file.");
        D("Cla_B04", "8", "Que barulho é esse?", "What is this noise?");
        D("Cla_B05", "12", "Recebi.", "Got it.");
        D("Cla_B08", "B9,,", "E um vídeo que ele gravou.", "And a video he recorded.");
        D("Cla_B09", "11", "Vou ver agora.", "I'll watch it now.");
        D("Cla_B10", "B145,,", "Depois eu vejo.", "Later.");
        //"Recebi.": o barulho e o loop, até voltar ao 8
        D("Cla_B12", "13,14", "Ouviu até o fim?", "Did you listen to the end?");
        D("Cla_B13", "B6,,", "Ouvi.", "I did.");
        D("Cla_B14", "B7,,", "Ainda não.", "Not yet.");
        D("Cla_B06", "15", "A tela tremeu de novo!", "The screen shook again!");
        D("Cla_B07", "15", "O que foi isso?", "What was that?");
        D("Cla_B15", "16,17", "Lembra o que ele disse do loop?", "Remember what he said about the loop?");
        D("Cla_B16", "B114,,", "Lembro.", "I remember.");
        D("Cla_B17", "B105,,", "Não lembro.", "I don't remember.");
        D("Cla_B114", "B119,,", "Então você entende.", "Then you understand.");
        D("Cla_B105", "18,19", "Ele disse que não dá para sair.", "He said there's no way out.");
        D("Cla_B18", "20", "Deve ter um jeito.", "There must be a way.");
        D("Cla_B20", "B119,,", "Talvez.", "Maybe.");
        D("Cla_B19", "21", "Não acredito nisso.", "I don't believe that.");
        D("Cla_B21", "B136,,", "Então ouça de novo.", "Then listen again.");
        D("Cla_B119", "8", "Vamos achar juntos.", "We'll find it together.");
        D("Cla_B121", "8", "Eu acho o jeito.", "I'll find the way.");
        D("Cla_B120", "B47,,", "Vou ouvir de novo.", "I'll listen again.");
        D("Cla_B47", "8", "E então? Ouviu de novo?", "So? Did you listen again?");
        D("Cla_B136", "8", "Desculpe.", "Sorry.");
        D("Cla_B133", "8", "É só uma história.", "It's just a story.");
        //"Depois eu vejo.": ela responde pelo que você disse do loop, até o 11
        D("Cla_B145", "B150,,", "Mesmo depois do loop?", "Even after the loop?");
        D("Cla_B147", "B150,,", "Ainda não acredita?", "Still don't believe it?");
        D("Cla_B146", "B150,,", "Tudo bem.", "All right.");
        D("Cla_B150", "26", "Então me ajude a sair dele.", "Then help me get out of it.");
        D("Cla_B152", "26", "Veja e vai acreditar.", "Watch it and you'll believe.");
        D("Cla_B151", "26", "Ele gravou para nós.", "He recorded it for us.");
        // Cla_B26 offers 27 and 28; Cla_B27 and Cla_B28 lead to B153 and B156, keys written just
        // after.
        D("Cla_B26", "27,28", "Vai ver hoje?", "Will you watch it today?");
        D("Cla_B27", "B153,,", "Vou.", "I will.");
        D("Cla_B28", "B156,,", "Não sei.", "I don't know.");
        D("Cla_B153", "11", "Obrigada por acreditar.", "Thanks for believing.");
        D("Cla_B155", "11", "Talvez mude de ideia.", "Maybe you'll change your mind.");
        D("Cla_B154", "11", "Eu espero.", "I'll wait.");
        D("Cla_B156", "11", "Você prometeu ajudar.", "You promised to help.");
        D("Cla_B138", "11", "Você não acredita mesmo.", "You really don't believe it.");
        // Its next value is a word, "TempoB,,", not a number.
        D("Cla_B11", "TempoB,,", "Preciso de um tempo para pensar.", "I need some time to think.");
    }

    /// <summary>
    /// Clarie's third part, which also holds the D and E keys; several entries here have an empty
    /// next value (Cla_C63, Cla_D13, Cla_E23, Cla_E24, Cla_E25).
    /// </summary>
    static void ClarieC()
    {
        D("Cla_C02", "C63,,", "O Rory me contou tudo.|Olhe para a sua tela.", "Rory told me everything.|Look at your screen.");
        // An empty next value: the array is the line followed by "".
        D("Cla_C63", "", "A Maddison falou comigo.", "Maddison wrote to me.");
        D("Cla_C65", "66,67", "Então você sabe a verdade.", "Then you know the truth.");
        //depois da Maddison: a tela e o que você fez antes, até o 78X
        D("Cla_C66", "C19,,", "Que verdade?", "What truth?");
        D("Cla_C67", "C6,,", "Sei.", "I know.");
        D("Cla_C19X", "C11,,", "A tela de novo... Ele está aqui.", "The screen again... He's here.");
        D("Cla_C06X", "C11,,", "Desculpe, fui ver uma coisa.", "Sorry, I went to check something.");
        D("Cla_C12", "68,69", "Você fez tudo o que pôde.", "You did all you could.");
        D("Cla_C11", "68,69", "Você podia ter feito mais.", "You could have done more.");
        D("Cla_C68", "C47,,", "O que fazemos?", "What do we do?");
        D("Cla_C69", "C48,,", "Estou com medo.", "I'm scared.");
        D("Cla_C47", "C53A,,", "Não sei... a tela!", "I don't know... the screen!");
        D("Cla_C48", "C40,,", "Eu também... a tela!", "Me too... the screen!");
        D("Cla_C53", "C58,,", "Vamos pedir ajuda.", "Let's get help.");
        D("Cla_C40", "C58,,", "Desculpe, sumi de novo.", "Sorry, I was gone again.");
        // Cla_C58 leads to "78X,,", and Cla_C78 right after goes to "90X,,", the same value Cla_04
        // uses.
        D("Cla_C58", "78X,,", "Se precisar, ligue para a emergência.", "If you need to, call emergency.");
        D("Cla_C78", "90X,,", "A polícia me ligou.", "The police called me.");
        D("Cla_D02", "4", "Fico com você.", "I'll stay with you.");
        D("Cla_D03", "4", "Preciso ir.", "I have to go.");
        D("Cla_D04", "13X,,", "Obrigada por tudo.", "Thank you for everything.");
        D("Cla_D13", "", "Adeus, Clarie.", "Goodbye, Clarie.");
        // The option pair "02,03" keeps its leading zeros, unlike the "2,3" written elsewhere; D
        // stores it as written.
        D("Cla_E01", "02,03", "O estranho deixou você ficar?", "The stranger let you stay?");
        //o que o estranho disse: a tela torta (Fisheye), até o fim
        D("Cla_E02", "E23,,", "Deixou.", "He did.");
        D("Cla_E03", "E20,,", "Ele me avisou de você.", "He warned me about you.");
        D("Cla_E20X", "E15,,", "Avisou o quê?", "Warned you of what?");
        D("Cla_E15", "E19,,", "Que você não é real.", "That you're not real.");
        D("Cla_E16", "E25,,", "Nada. Adeus.", "Nothing. Goodbye.");
        D("Cla_E19X", "E24,,", "Sou tão real quanto você.", "I'm as real as you are.");
        D("Cla_E24", "", "Então prove.", "Then prove it.");
        D("Cla_E25", "", "Vou com o estranho.", "I'm going with the stranger.");
        D("Cla_E23", "", "Sim. Vou continuar.", "Yes. I'll go on.");
        D("Cla_E26", "FIM,,", "Então isto é um adeus.", "Then this is goodbye.");
    }

    /// <summary>
    /// The stranger's chat: Tal_01 offers 2 and 3, Tal_02 leads to 4 and Tal_03 to 5, and both
    /// Tal_04 and Tal_05 end on "TALFIM,,".
    /// </summary>
    static void TallStranger()
    {
        D("Tal_01", "2,3", "Olá, amigo do Isaac.", "Hello, Isaac's friend.");
        D("Tal_02", "4", "Quem é você?", "Who are you?");
        D("Tal_03", "5", "Me deixe em paz.", "Leave me alone.");
        // Two lines, so the array is { line, line, "29X,," } in each language.
        D("Tal_04", "29X,,", "Alguém que observa.|Quer continuar?", "Someone who watches.|Do you want to go on?");
        D("Tal_29", "TALFIM,,", "Então continue. Adeus.", "Then go on. Goodbye.");
        D("Tal_05", "TALFIM,,", "Como quiser. Adeus.", "As you wish. Goodbye.");
    }

    //Os outros contatos: "evento,chave," guarda o evento e espera a chave que a Clarie entrega
    static void Rory()
    {
        // Rory's chat as chained by its values: Ror_01 offers 2 and 3, both lead to 4, then Ror_34
        // with options 35 and 36, both to 37, then Ror_122, Ror_123, Ror_181 and "FIM,,".
        D("Ror_01", "2,3", "Isaac? É você?", "Isaac? Is that you?");
        D("Ror_02", "4", "Não, sou um amigo.", "No, I'm a friend.");
        D("Ror_03", "4", "Quem pergunta?", "Who's asking?");
        // Here the three comma fields are "AcabouPrimairaParteRory", "Ror_34" and an empty one, so
        // the key waited for is named in full rather than as a number.
        D("Ror_04", "AcabouPrimairaParteRory,Ror_34,", "Sou o Rory. Fale com a Clarie.", "I'm Rory. Talk to Clarie.");
        D("Ror_34", "35,36", "A internet caiu aqui também.|Se ficar estranho, adicione HOTLINE.", "The net dropped here too.|If it gets weird, add HOTLINE.");
        D("Ror_35", "37", "Obrigado, Rory.", "Thanks, Rory.");
        D("Ror_36", "37", "Estranho como?", "Weird how?");
        D("Ror_37", "RoryFinal1,Ror_122,", "Diga à Clarie que terminei.", "Tell Clarie I'm done.");
        // The first field is empty here and in Ror_123: only a key is named.
        D("Ror_122", ",Ror_123,", "A Clarie saiu do ar.", "Clarie went offline.");
        D("Ror_123", ",Ror_181,", "Fique com ela.", "Stay with her.");
        D("Ror_181", "FIM,,", "Acabou.", "It's over.");
    }

    /// <summary>
    /// Five contacts with one shape: _01 offers 2 and 3, both _02 and _03 lead to 4, and _04 ends
    /// on a one-word value (SenhaRecebida, fimMad, LigouErgencia, or FIM twice).
    /// </summary>
    static void Contatos()
    {
        D("Hot_01", "2,3", "HotLine. Como posso ajudar?", "HotLine. How can I help?");
        D("Hot_02", "4", "Preciso de uma senha.", "I need a password.");
        D("Hot_03", "4", "A pasta do Isaac.", "Isaac's folder.");
        // Each language carries its own password word, ESPERANCA in Portuguese and HOPE in
        // English, so the two arrays differ in that word.
        D("Hot_04", "SenhaRecebida,,", "A senha é ESPERANCA.", "The password is HOPE.");
        D("Mad_01", "2,3", "Você abriu a pasta dele.", "You opened his folder.");
        D("Mad_02", "4", "Quem é você?", "Who are you?");
        D("Mad_03", "4", "Desculpe.", "Sorry.");
        D("Mad_04", "fimMad,,", "Sou a Maddison. Conte à Clarie.", "I'm Maddison. Tell Clarie.");
        D("Pol_01", "2,3", "Polícia. Qual a emergência?", "Police. What's your emergency?");
        D("Pol_02", "4", "O Isaac sumiu.", "Isaac is missing.");
        D("Pol_03", "4", "Uma garota precisa de ajuda.", "A girl needs help.");
        D("Pol_04", "LigouErgencia,,", "Vamos ligar para a Clarie.", "We'll call Clarie now.");
        D("Fos_01", "2,3", "O Tall Stranger me mandou.", "Tall Stranger sent me.");
        D("Fos_02", "4", "Quem é ele?", "Who is he?");
        D("Fos_03", "4", "O que você quer?", "What do you want?");
        D("Fos_04", "FIM,,", "Adicione CATWHISPER. Ela sabe.", "Add CATWHISPER. She knows.");
        D("Cat_01", "2,3", "Miau. Quer dizer, oi.", "Meow. I mean, hi.");
        D("Cat_02", "4", "Oi, gata.", "Hi, Cat.");
        D("Cat_03", "4", "O que você sabe?", "What do you know?");
        D("Cat_04", "FIM,,", "O Isaac está no loop.", "Isaac is in the loop.");
    }
}
