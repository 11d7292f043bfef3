public partial class LC
{

    //---------------------------------------//
    //As conversas: chave -> falas..., próxima
    //próxima: "7" (-> Cla_07), "7,8" (duas opções, cada uma [texto da opção, próxima]) ou um nó de evento ("5X,,")
    //---------------------------------------//

    static partial void Dialogos()
    {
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
        Pt[chave] = (pt + "|" + proxima).Split('|');
        En[chave] = (en + "|" + proxima).Split('|');
    }

    static void Clarie()
    {
        D("Cla_01", "2,3", "Alô?|Quem está com o celular do Isaac?", "Hello?|Who has Isaac's phone?");
        D("Cla_02", "4", "Um amigo do Isaac.", "A friend of Isaac.");
        D("Cla_03", "7", "Quem é você?", "Who are you?");
        D("Cla_04", "90X,,", "Amigo? Ele nunca falou de você. Onde ele está?", "A friend? He never told me about you. Where is he?");
        D("Cla_90X", "5X,,", "Desculpe, precisei sair.", "Sorry, I had to go out.");
        D("Cla_07", "6X,,", "Sou a Clarie, namorada dele.", "I'm Clarie, his girlfriend.");
        //depois que o Rory termina a primeira parte
        D("Cla_05", "8", "O Rory disse que você respondeu.", "Rory said you answered him.");
        D("Cla_06", "8", "O Rory disse que posso confiar.", "Rory says I can trust you.");
        D("Cla_08", "48X,,", "Minha internet está estranha...", "My connection is acting up...");
        D("Cla_48", "10", "Voltou?", "Are you back?");
        D("Cla_49", "10", "Ainda estou aqui.", "I'm still here.");
        D("Cla_10", "92X,,", "O Isaac fez uma música. Tome.", "Isaac made a song. Take it.");
        D("BAIXAR", "", "Baixar", "Download");
        D("Cla_92X", "60Y,,", "Ouça quando puder.", "Listen to it when you can.");
        D("Cla_60Y", "FIM,,", "Sua tela também piscou?", "Did your screen flicker too?");
    }

    static void ClarieB()
    {
        D("Cla_B03", "B4,,", "Voltei, desculpe.|Ele deixou mais um arquivo.", "I'm back, sorry.|He left one more file.");
        D("Cla_B04", "8", "Que barulho é esse?", "What is this noise?");
        D("Cla_B05", "8", "Recebi.", "Got it.");
        D("Cla_B08", "B9,,", "E um vídeo que ele gravou.", "And a video he recorded.");
        D("Cla_B09", "11", "Vou ver agora.", "I'll watch it now.");
        D("Cla_B10", "11", "Depois eu vejo.", "Later.");
        D("Cla_B11", "TempoB,,", "Preciso de um tempo para pensar.", "I need some time to think.");
    }

    static void ClarieC()
    {
        D("Cla_C02", "C63,,", "O Rory me contou tudo.|Olhe para a sua tela.", "Rory told me everything.|Look at your screen.");
        D("Cla_C63", "", "A Maddison falou comigo.", "Maddison wrote to me.");
        D("Cla_C65", "78X,,", "Então você sabe a verdade.", "Then you know the truth.");
        D("Cla_C78", "90X,,", "A polícia me ligou.", "The police called me.");
        D("Cla_D02", "4", "Fico com você.", "I'll stay with you.");
        D("Cla_D03", "4", "Preciso ir.", "I have to go.");
        D("Cla_D04", "13X,,", "Obrigada por tudo.", "Thank you for everything.");
        D("Cla_D13", "", "Adeus, Clarie.", "Goodbye, Clarie.");
        D("Cla_E01", "E23,,", "O estranho deixou você ficar?", "The stranger let you stay?");
        D("Cla_E23", "", "Sim. Vou continuar.", "Yes. I'll go on.");
        D("Cla_E26", "FIM,,", "Então isto é um adeus.", "Then this is goodbye.");
    }

    static void TallStranger()
    {
        D("Tal_01", "2,3", "Olá, amigo do Isaac.", "Hello, Isaac's friend.");
        D("Tal_02", "4", "Quem é você?", "Who are you?");
        D("Tal_03", "5", "Me deixe em paz.", "Leave me alone.");
        D("Tal_04", "29X,,", "Alguém que observa.|Quer continuar?", "Someone who watches.|Do you want to go on?");
        D("Tal_29", "TALFIM,,", "Então continue. Adeus.", "Then go on. Goodbye.");
        D("Tal_05", "TALFIM,,", "Como quiser. Adeus.", "As you wish. Goodbye.");
    }

    //Os outros contatos: "evento,chave," guarda o evento e espera a chave que a Clarie entrega
    static void Rory()
    {
        D("Ror_01", "2,3", "Isaac? É você?", "Isaac? Is that you?");
        D("Ror_02", "4", "Não, sou um amigo.", "No, I'm a friend.");
        D("Ror_03", "4", "Quem pergunta?", "Who's asking?");
        D("Ror_04", "AcabouPrimairaParteRory,Ror_34,", "Sou o Rory. Fale com a Clarie.", "I'm Rory. Talk to Clarie.");
        D("Ror_34", "35,36", "A internet caiu aqui também.|Se ficar estranho, adicione HOTLINE.", "The net dropped here too.|If it gets weird, add HOTLINE.");
        D("Ror_35", "37", "Obrigado, Rory.", "Thanks, Rory.");
        D("Ror_36", "37", "Estranho como?", "Weird how?");
        D("Ror_37", "RoryFinal1,Ror_122,", "Diga à Clarie que terminei.", "Tell Clarie I'm done.");
        D("Ror_122", ",Ror_123,", "A Clarie saiu do ar.", "Clarie went offline.");
        D("Ror_123", ",Ror_181,", "Fique com ela.", "Stay with her.");
        D("Ror_181", "FIM,,", "Acabou.", "It's over.");
    }

    static void Contatos()
    {
        D("Hot_01", "2,3", "HotLine. Como posso ajudar?", "HotLine. How can I help?");
        D("Hot_02", "4", "Preciso de uma senha.", "I need a password.");
        D("Hot_03", "4", "A pasta do Isaac.", "Isaac's folder.");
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
