// Stand-in for the sign's own programs: built as signend.exe, KeepAlive.exe and DlMgr.exe, it only
// records that it ran, in <its name>.ran beside itself. Its file version is what the overlay shows.
using System;
using System.IO;
using System.Reflection;

[assembly: AssemblyFileVersion("1.0.0.0")]

class StandIn
{
    static void Main(string[] args)
    {
        File.AppendAllText(Assembly.GetEntryAssembly().Location + ".ran", DateTime.Now + Environment.NewLine);
    }
}
