using System.IO;

namespace UI
{
    /// <summary>
    /// Paths of the configuration files and generator scripts, relative to the current folder.
    /// </summary>
    public static class PathManager
    {
        public static string ProfilesDirectoryPath { get; } = Path.Combine("configuration", "profiles");
        public static string GeneralConfigFilePath { get; } = Path.Combine("configuration", "general.ini");
        public static string InitBatchPath { get; } = Path.Combine("scripts", "init.bat");
        public static string DaemonBatchPath { get; } = Path.Combine("scripts", "daemon.bat");
        public static string CleanupBatchPath { get; } = Path.Combine("scripts", "cleanup.bat");

        public static string GetProfileConfigPath(string profileName)
        {
            return Path.Combine(ProfilesDirectoryPath, profileName, "profile.ini");
        }

        /// <summary>
        /// Ends with a separator, because callers append file names to it.
        /// </summary>
        public static string GetScanTemplatesDirectoryPath(string profileName)
        {
            return Path.Combine(ProfilesDirectoryPath, profileName, "scan_templates") + Path.DirectorySeparatorChar;
        }
    }
}
