// The phone's story part.
public static partial class PhoneScene
{
    static void Story()
    {
    }
}
