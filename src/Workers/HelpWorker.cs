using System.IO;
using System.Windows.Forms;

namespace FireLauncher.Workers
{
    public static class HelpWorker
    {
        /// <summary>
        /// Opens help page number N (help\N.html); 0 is the tray's own page.
        /// </summary>
        public static void LaunchHelp(int page)
        {
            Help.ShowHelp(null, Path.Combine("help", page + ".html"));
        }
    }
}
