//A história de Foster
public class Hystory_Controller_Foster : Hystory_Controller
{
}
