/*
 * Looks up string resources by key in the application's resource dictionaries, logging and
 * rethrowing any failure.
 */
using System;
using System.Windows;

namespace UI
{
    public static class ResourcesManager
    {
        public const string SafeQCleanupConfirmationDialogMessage = "cleanupConfirmationDialogMessage";
        public const string SafeQCleanupConfirmationDialogTitle = "cleanupConfirmationDialogTitle";

        public static string GetStringResource(string key)
        {
            try
            {
                // FindResource throws when the key is missing, and the cast throws when the value
                // is not a string. The bare throw keeps the original stack.
                return (string)Application.Current.FindResource(key);
            }
            catch (Exception ex)
            {
                Loger loger = new Loger("./logs/UI.txt");
                loger.LogException(ex);
                throw;
            }
        }
    }
}
