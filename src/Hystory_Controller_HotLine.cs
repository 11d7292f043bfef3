//A história de HotLine
public class Hystory_Controller_HotLine : Hystory_Controller
{
}
