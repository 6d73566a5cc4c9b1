/*
 * Runs read queries against the demo database. Each method opens a fresh connection through
 * SafeQDemoDatabase.Connect, executes one parameterized command, and closes the connection with
 * Disconnect before returning. One method lists the embedded terminals of a device type across all
 * tenants, joined with each tenant's name and domain. The other returns the URL stored for a
 * tenant and endpoint type.
 */
using Npgsql;
using System.Collections.Generic;

namespace UI
{
    public class SafeQDemoDatabaseManager
    {
        SafeQDemoDatabase _safeQDatabse;
        public SafeQDemoDatabaseManager(SafeQDemoDatabase safeQDatabase) 
        {
            _safeQDatabse = safeQDatabase;
        }

        /// <summary>
        /// Returns an empty list when no terminal has that device type.
        /// </summary>
        public List<EmbeddedTerminal> GetEmbeddedTerminalsByDeviceTypeFromAllTenants(string type)
        {
            Loger loger = new Loger("./logs/UI.txt");
            loger.LogDebug("Listing all available embedded terminals");

            List<EmbeddedTerminal> embeddedTerminals = new List<EmbeddedTerminal>();
            _safeQDatabse.Connect();

            using (NpgsqlCommand command = new NpgsqlCommand(
                "SELECT terminal.device_type, terminal.device_name, terminal.device_id, tenant.name, tenant.domain " +
                "FROM embedded_terminals terminal JOIN tenants tenant ON tenant.id = terminal.tenant_id " +
                "WHERE terminal.device_type = @deviceType", _safeQDatabse.DbConnection))
            {
                // The type is sent as a parameter, not pasted into the SQL text.
                command.Parameters.AddWithValue("deviceType", type);

                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns are read by position, matching the SELECT order: type, name, id,
                        // tenant name, tenant domain.
                        embeddedTerminals.Add(new EmbeddedTerminal
                        {
                            DeviceType = reader.GetString(0),
                            DeviceName = reader.GetString(1),
                            DeviceId = reader.GetString(2),
                            TenantName = reader.GetString(3),
                            TenantDomain = reader.GetString(4)
                        });
                    }
                }
            }

            _safeQDatabse.Disconnect();

            loger.LogDebug("All available embedded terminals listed");

            return embeddedTerminals;
        }

        public string GetURLOfEmbededTerminalEndpoint(int tenantId, EmbeddedTerminalEndpointType endpointType)
        {
            _safeQDatabse.Connect();

            string url;
            using (NpgsqlCommand command = new NpgsqlCommand(
                "SELECT url FROM embedded_terminal_endpoints WHERE tenant_id = @tenantId AND endpoint_type = @endpointType",
                _safeQDatabse.DbConnection))
            {
                command.Parameters.AddWithValue("tenantId", tenantId);
                // The enum is sent by member name, so the endpoint_type column is matched against
                // that text.
                command.Parameters.AddWithValue("endpointType", endpointType.ToString());
                // ExecuteScalar gives the first column of the first row. No row gives null, and a
                // database NULL arrives as DBNull, which the as cast also turns into null.
                url = command.ExecuteScalar() as string;
            }

            _safeQDatabse.Disconnect();

            return url;
        }
    }

   
}
