// Stand-in for FireLauncher, the main program (the launchlets' editor), which is not part of this
// repository: it only opens one empty window titled "FireLauncher", so that the tray's
// "Start FireLauncher" has a FireLauncher.exe to start.
using System;
using System.Windows.Forms;

static class Program
{
    [STAThread]
    static void Main()
    {
        Application.Run(new Form { Text = "FireLauncher" });
    }
}
