/*
 * Builds the Windows hardware fingerprint through WMI queries: the processor ID, the baseboard
 * serial and the MAC address of a physical adapter. Each reader takes the first usable value in
 * whatever order WMI yields results, and returns an empty string when none is found.
 */
using System.Linq;
using System.Management;

namespace Selriria.Licensing.Hardware
{
    public sealed class WindowsHardwareFingerprintProvider : IHardwareFingerprintProvider
    {
        public HardwareComponents Collect() => new HardwareComponents(
            ReadCpuId(),
            ReadBoardSerial(),
            ReadFirstPhysicalMac());

        private static string ReadCpuId()
        {
            using var s = new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor");
            foreach (ManagementBaseObject obj in s.Get())
                return ((obj["ProcessorId"]?.ToString()) ?? string.Empty).Trim();
            return string.Empty;
        }

        private static string ReadBoardSerial()
        {
            using var s = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BaseBoard");
            foreach (ManagementBaseObject obj in s.Get())
                return ((obj["SerialNumber"]?.ToString()) ?? string.Empty).Trim();
            return string.Empty;
        }

        private static string ReadFirstPhysicalMac()
        {
            using var s = new ManagementObjectSearcher(
                "SELECT MACAddress, Description, PhysicalAdapter, NetEnabled FROM Win32_NetworkAdapter " +
                "WHERE PhysicalAdapter=true AND MACAddress IS NOT NULL");
            var blacklist = new[] { "VPN", "Virtual", "Hyper-V", "VMware", "VirtualBox",
                                    "Tunneling", "Loopback", "TAP-", "TUN-" };
            foreach (ManagementBaseObject obj in s.Get())
            {
                var desc = (obj["Description"]?.ToString()) ?? string.Empty;
                // The check is a case-insensitive substring test on Description, so an adapter
                // described as "Hyper-V Virtual Ethernet Adapter" is skipped even after passing
                // the PhysicalAdapter filter.
                if (blacklist.Any(b => desc.IndexOf(b, System.StringComparison.OrdinalIgnoreCase) >= 0)) continue;
                var mac = obj["MACAddress"]?.ToString();
                if (!string.IsNullOrEmpty(mac)) return mac!;
            }
            return string.Empty;
        }
    }
}
