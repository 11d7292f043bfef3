//Marca o Loopanic como aberto, como o BarraOpenFiles faz com o app de arquivos
public class BarraOpenLoopanic : BarraOpenFiles
{
}
