//A história de Maddison
public class Hystory_Controller_Maddison : Hystory_Controller
{
}
