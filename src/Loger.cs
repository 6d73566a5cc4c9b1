using System;
using System.IO;

namespace UI
{
    /// <summary>
    /// Appends time-stamped lines to a log file, creating its folder when needed.
    /// </summary>
    public class Loger
    {
        private static readonly object FileLock = new object();
        private readonly string _logFilePath;

        public Loger(string logFilePath)
        {
            _logFilePath = logFilePath;
        }

        public void LogDebug(string message)
        {
            Log("DEBUG", message);
        }

        public void LogWarning(string message)
        {
            Log("WARNING", message);
        }

        public void LogException(Exception exception)
        {
            Log("EXCEPTION", exception.ToString());
        }

        private void Log(string level, string message)
        {
            // Saves on worker threads may log while the UI thread does.
            lock (FileLock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_logFilePath));
                File.AppendAllText(_logFilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + ": " + message + Environment.NewLine);
            }
        }
    }
}
