namespace Ixtelin.Synapse3.Logging
{
    using System;
    using System.IO;

    public static class RzLogger
    {
        public static readonly string LogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Logs", "RzLogger.log");

        /// <summary>
        /// Appends the message, after a timestamp, as a line to LogFile, creating its folder when it is missing.
        /// </summary>
        public static void WriteLogs(string message)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
        }
    }
}
