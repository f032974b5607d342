using System.IO;

namespace FireLauncher.Workers
{
    public static class BackupWorker
    {
        /// <summary>
        /// Puts the backup's content back in the main file.
        /// </summary>
        public static void RestoreFromBackup(string filename, string backupFilename)
        {
            File.Copy(backupFilename, filename, true);
        }
    }
}
