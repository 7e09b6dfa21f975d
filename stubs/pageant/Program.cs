// Stand-in for pageant.exe, PuTTY's SSH key agent (a Windows program), which the loader starts with
// the tunnel's key file and kills once the SCP session is open. The WinSCP stand-in reads that key
// file itself, so this one only runs until it is killed.
using System.Threading;

static class Program
{
    static void Main()
    {
        Thread.Sleep(Timeout.Infinite);
    }
}
