// The phone's messenger part.
public static partial class PhoneScene
{
    static void Messenger()
    {
    }
}
