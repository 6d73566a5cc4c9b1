/*
 * Gives the WPF application one shared SafeQDemoDatabase, built from the host, name, user,
 * password and port keys in the app settings.
 */
using System.Configuration;
using System.Windows;

namespace UI
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Built when the App instance is created, so a missing or non-numeric databasePort makes
        /// int.Parse throw during startup.
        /// </summary>
        public SafeQDemoDatabase SafeQDemoDatabase { get; } = new SafeQDemoDatabase(
            ConfigurationManager.AppSettings["databaseHost"],
            ConfigurationManager.AppSettings["databaseName"],
            ConfigurationManager.AppSettings["databaseUser"],
            ConfigurationManager.AppSettings["databasePassword"],
            int.Parse(ConfigurationManager.AppSettings["databasePort"]));
    }
}
