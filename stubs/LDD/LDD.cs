// Stand-in for LEGO Digital Designer, a host program that this machine lacks: LDD.exe, whose version
// info gives the product name "LEGO Digital Designer", and that runs until it is ended.
using System.Threading;

namespace LDD
{
    static class Program
    {
        static void Main()
        {
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
