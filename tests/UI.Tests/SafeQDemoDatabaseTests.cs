/*
 * Checks the database manager's terminal and endpoint queries against the seeded demo data. It
 * also checks that connecting to a port with no server fails.
 */
using System;
using System.Linq;
using Xunit;

namespace UI.Tests
{
    /// <summary>
    /// Runs against the PostgreSQL that .ci/run starts and fills from stubs/demo-database.sql.
    /// The database logs into the current folder, so these share the tests that change it.
    /// </summary>
    [Collection("Current folder")]
    public class SafeQDemoDatabaseTests
    {
        /// <summary>
        /// Connection settings come from the PG environment variables with an empty password. The
        /// port is a parameter so one test can point at a port with no server.
        /// </summary>
        private static SafeQDemoDatabase Database(int port)
        {
            return new SafeQDemoDatabase(Environment.GetEnvironmentVariable("PGHOST"),
                                            Environment.GetEnvironmentVariable("PGDATABASE"),
                                            Environment.GetEnvironmentVariable("PGUSER"),
                                            "",
                                            port);
        }

        /// <summary>
        /// Built once when the class is first used, so a missing or bad PGPORT makes every test in
        /// this class fail.
        /// </summary>
        private static readonly SafeQDemoDatabaseManager Manager =
            new SafeQDemoDatabaseManager(Database(int.Parse(Environment.GetEnvironmentVariable("PGPORT"))));

        [Fact]
        public void ListsTheTerminalsOfADeviceTypeFromAllTenants()
        {
            // Sorted by device id because the query's row order is not relied on, and the asserts
            // below index by that sorted order.
            var terminals = Manager.GetEmbeddedTerminalsByDeviceTypeFromAllTenants("XEROX").OrderBy(terminal => terminal.DeviceId).ToList();

            Assert.Equal(new[] { "XRX-1", "XRX-2" }, terminals.Select(terminal => terminal.DeviceId));
            Assert.All(terminals, terminal => Assert.Equal("XEROX", terminal.DeviceType));
            Assert.Equal("Xerox printer, floor 2", terminals[1].DeviceName);
            Assert.Equal(new[] { "First tenant", "Second tenant" }, terminals.Select(terminal => terminal.TenantName));
            Assert.Equal(new[] { "first.example.com", "second.example.com" }, terminals.Select(terminal => terminal.TenantDomain));
            // A device type with no terminals gives an empty result rather than an error.
            Assert.Empty(Manager.GetEmbeddedTerminalsByDeviceTypeFromAllTenants("HP"));
        }

        [Fact]
        public void GivesTheUrlOfAnEndpointType()
        {
            // Tenant 1 has the domain first.example.com in the seeded data, so its RICOH endpoint
            // is expected under that domain.
            Assert.Equal("https://first.example.com/terminal/ricoh", Manager.GetURLOfEmbededTerminalEndpoint(1, EmbeddedTerminalEndpointType.RICOH));
        }

        [Fact]
        public void ConnectThrowsWhenNoServerListens()
        {
            // Any exception type is accepted, since only the failure to connect matters here.
            Assert.ThrowsAny<Exception>(() => Database(1).Connect());
        }
    }
}
