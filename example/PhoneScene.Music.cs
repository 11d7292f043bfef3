// The phone's music part.
public static partial class PhoneScene
{
    static void Music()
    {
    }
}
