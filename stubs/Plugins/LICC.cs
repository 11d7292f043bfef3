// Stand-in for the LICC in-game command console plug-in: 10 scripts import the namespace but use nothing from it;
// this placeholder only makes the namespace exist.
namespace LICC
{
    internal static class Placeholder { }
}
