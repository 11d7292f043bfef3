//A história de Police
public class Hystory_Controller_Police : Hystory_Controller
{
}
