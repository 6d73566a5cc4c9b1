using IniParser;
using IniParser.Model;
using System.Text;
using System.Windows;

namespace UI
{
    /// <summary>
    /// Reads and writes INI files through a single shared parser.
    /// </summary>
    public static class IniConfigurationParser
    {
        private static FileIniDataParser IniParserInstance { get; } = new FileIniDataParser();

        public static IniData LoadConfiguration(string configFilePath)
        {
            // Read errors are not caught here, so callers see the exception. Read with the same
            // encoding as SaveConfiguration writes.
            return IniParserInstance.ReadFile(configFilePath, Encoding.Default);
        }

        public static bool SaveConfiguration(string configFilePath, IniData configuration)
        {
            // Write errors are logged and reported as false rather than thrown.
            try
            {
                // Encoding.Default is the system ANSI code page on .NET Framework.
                IniParserInstance.WriteFile(configFilePath, configuration, Encoding.Default);        
                return true;
            }
            catch (System.Exception ex)
            {
                Loger loger = new Loger("./logs/UI.txt");
                loger.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Tells the user that SaveConfiguration returned false. The error itself is in the log.
        /// </summary>
        public static void ShowSaveError(string configFilePath)
        {
            MessageBox.Show("Configuration could not be saved into '" + configFilePath + "'. Check error message in '.\\logs\\UI.txt'.",
                "Configuration could not be saved.",
                MessageBoxButton.OK,
                MessageBoxImage.Error);
        }
    }
}
