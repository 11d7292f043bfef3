//A história de CatWhisper
public class Hystory_Controller_CatWhisper : Hystory_Controller
{
}
