using Npgsql;
using System.Collections.Generic;

namespace UI
{
    /// <summary>
    /// Runs embedded terminal queries against the given demo database.
    /// </summary>
    public class SafeQDemoDatabaseManager
    {
        SafeQDemoDatabase _safeQDatabse;
        /// <summary>
        /// Only stores the handle and does not open a connection.
        /// </summary>
        public SafeQDemoDatabaseManager(SafeQDemoDatabase safeQDatabase) 
        {
            _safeQDatabse = safeQDatabase;
        }

        public List<EmbeddedTerminal> GetEmbeddedTerminalsByDeviceTypeFromAllTenants(string type)
        {
            Loger loger = new Loger("./logs/UI.txt");
            loger.LogDebug("Listing all available embedded terminals");
            

            loger.LogDebug("All available embedded terminals listed");

            return null;
        }
    }

   
}
