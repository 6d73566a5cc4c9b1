/*
 * Holds the connection settings for the demo PostgreSQL database and one NpgsqlConnection. Connect
 * opens that connection and Disconnect closes it, and callers pair the two around each query.
 */
using Npgsql;

namespace UI
{
    public class SafeQDemoDatabase
    {
        internal NpgsqlConnection DbConnection { get; set; }

        public string DatabaseHost { get; }
        public string DatabaseName { get; }
        public string DatabaseUser { get; }
        public string DatabasePassword { get; }
        public int DatabasePort { get; }

        public SafeQDemoDatabase(string databaseHost, string databaseName, string databaseUser, string databasePassword, int databasePort)
        {
            DatabaseHost = databaseHost;
            DatabaseName = databaseName;
            DatabaseUser = databaseUser;
            DatabasePassword = databasePassword;
            DatabasePort = databasePort;
        }

        /// <summary>
        /// The finalizer closes any connection still held when the object is collected.
        /// </summary>
        ~SafeQDemoDatabase()
        {
            Disconnect();
        }

        public void Connect()
        {
            Loger loger = new Loger("./logs/UI.txt");

            loger.LogDebug("CONNECTING TO DATABASE: " + DatabaseName + ".");

            NpgsqlConnectionStringBuilder npgsqlConnectionBuilder = new NpgsqlConnectionStringBuilder()
            {
                Host = DatabaseHost,
                Port = DatabasePort,
                Database = DatabaseName,
                Username = DatabaseUser,
                Password = DatabasePassword
            };

            // Each call replaces DbConnection with a new open connection, and the earlier object
            // is no longer referenced here.
            DbConnection = new NpgsqlConnection(npgsqlConnectionBuilder.ConnectionString);
            DbConnection.Open();

            loger.LogDebug("CONNECTED TO DATABASE: " + DatabaseName + ".");
        }

        public void Disconnect()
        {
            // Before the first Connect there is nothing to close. Afterwards, the field keeps the
            // closed connection.
            if(DbConnection!= null)
            {
                DbConnection.Close();
                new Loger("./logs/UI.txt").LogDebug("DISCONNECTED FROM DATABASE " + DatabaseName);
            }
        }
    }
}
