// The parts of the phone still to be filled.
public static partial class PhoneScene
{
    static void Messenger() { }
    static void Files() { }
    static void Music() { }
    static void Story() { }
}
