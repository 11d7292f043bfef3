//A história de Rory
public class Hystory_Controller_Rory : Hystory_Controller
{
}
