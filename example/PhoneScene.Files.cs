// The phone's files part.
public static partial class PhoneScene
{
    static void Files()
    {
    }
}
