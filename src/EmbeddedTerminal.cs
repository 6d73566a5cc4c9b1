/*
 * Holds one row of the embedded-terminal query: device type, name and id, plus the tenant's name
 * and domain, all as strings.
 */
using System.Runtime.CompilerServices;

namespace UI
{
    public class EmbeddedTerminal
    {
        public string DeviceType { get; set; }
        public string DeviceName { get; set; }
        public string DeviceId { get; set; }
        public string TenantName { get; set; }
        public string TenantDomain { get; set; }
    }
}
