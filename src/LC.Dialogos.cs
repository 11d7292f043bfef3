public partial class LC
{

    //---------------------------------------//
    //As conversas: chave -> falas..., próxima
    //próxima: "7" (-> Cla_07), "7,8" (duas opções, cada uma [texto da opção, próxima]) ou um nó de evento ("5X,,")
    //---------------------------------------//

    static partial void Dialogos()
    {
        Clarie();
        TallStranger();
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
}
