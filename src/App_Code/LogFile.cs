using System;
using System.IO;
using System.Windows.Forms;

namespace G_EchoDownloader.App_Code
{
    /// <summary>
    /// The program's log. Lines are written only while Detailed Logging is on.
    /// </summary>
    public class LogFile
    {
        private const string FileName = "GEchoLog.txt";

        /// <summary>The folder of the log that the running program created, once it has.</summary>
        private static string runningFolder;

        private readonly string folder;

        /// <summary>
        /// On XP the log goes to the program's own folder. Later systems don't let a program write
        /// under Program Files, so there it goes to the user's application data folder.
        /// </summary>
        public LogFile(bool xp)
        {
            folder = xp ? Application.StartupPath : DefaultFolder();
            runningFolder = folder;
        }

        /// <summary>
        /// The log of the running program, in the folder that it logs to.
        /// </summary>
        public LogFile()
        {
            folder = runningFolder ?? DefaultFolder();
        }

        private static string DefaultFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "G-Echo");
        }

        public string getPath()
        {
            return folder;
        }

        /// <summary>
        /// Appends a timestamped line while Detailed Logging is on. A failure to write is swallowed,
        /// so logging never breaks its caller.
        /// </summary>
        public void WriteToFile(string message)
        {
            try
            {
                if (!SettingsDAL.EnableDetailedLog()) return;
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, FileName),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
    }
}
