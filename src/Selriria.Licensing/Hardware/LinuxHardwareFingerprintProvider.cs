/*
 * Builds a hardware fingerprint on Linux from procfs and sysfs text files: a CPU description, a
 * board identifier and one MAC address. Each reader returns an empty string when its source is
 * absent. All paths are built under a configurable root, so the reads can be pointed at a
 * directory other than /. No I/O exception is caught here, so a file that exists but cannot be
 * read makes Collect fail.
 */
using System;
using System.IO;
using System.Linq;

namespace Selriria.Licensing.Hardware
{
    public sealed class LinuxHardwareFingerprintProvider : IHardwareFingerprintProvider
    {
        private readonly string _root;

        public LinuxHardwareFingerprintProvider() : this("/") { }
        public LinuxHardwareFingerprintProvider(string fsRoot) => _root = fsRoot;

        public HardwareComponents Collect() =>
            new HardwareComponents(ReadCpu(), ReadMainboard(), ReadMac());

        private string ReadCpu()
        {
            var path = Path.Combine(_root, "proc", "cpuinfo");
            if (!File.Exists(path)) return string.Empty;
            string? vendor = null, model = null, family = null, mdl = null, step = null;
            // Only the first value of each key is kept, which is the first processor block on
            // multi-core machines, and the loop stops once all five keys are found. Keys are
            // matched whole after trimming and lowercasing, so "model" and "model name" stay
            // distinct.
            foreach (var line in File.ReadLines(path))
            {
                var i = line.IndexOf(':');
                if (i < 0) continue;
                var key = line.Substring(0, i).Trim().ToLowerInvariant();
                var val = line.Substring(i + 1).Trim();
                switch (key)
                {
                    case "vendor_id": vendor ??= val; break;
                    case "model name": model ??= val; break;
                    case "cpu family": family ??= val; break;
                    case "model": mdl ??= val; break;
                    case "stepping": step ??= val; break;
                }
                if (vendor != null && model != null && family != null && mdl != null && step != null) break;
            }
            // A key that never appears leaves its field empty; for example, a file with no
            // stepping line gives a result ending in a bare "|".
            return $"{vendor}|{model}|{family}|{mdl}|{step}";
        }

        private string ReadMainboard()
        {
            var serialPath = Path.Combine(_root, "sys", "class", "dmi", "id", "board_serial");
            if (File.Exists(serialPath))
            {
                var v = File.ReadAllText(serialPath).Trim();
                // A board_serial that is present but blank falls through to product_uuid instead
                // of yielding an empty component.
                if (!string.IsNullOrEmpty(v)) return v;
            }
            var uuidPath = Path.Combine(_root, "sys", "class", "dmi", "id", "product_uuid");
            if (File.Exists(uuidPath))
            {
                var v = File.ReadAllText(uuidPath).Trim();
                if (!string.IsNullOrEmpty(v)) return v;
            }
            return string.Empty;
        }

        private string ReadMac()
        {
            var netRoot = Path.Combine(_root, "sys", "class", "net");
            if (!Directory.Exists(netRoot)) return string.Empty;
            // Physical NICs first: must have a `device` symlink.
            foreach (var iface in Directory.EnumerateDirectories(netRoot).OrderBy(p => p))
            {
                var name = Path.GetFileName(iface);
                if (name == "lo") continue;
                if (name.StartsWith("docker", StringComparison.Ordinal) ||
                    name.StartsWith("veth", StringComparison.Ordinal) ||
                    name.StartsWith("br-", StringComparison.Ordinal) ||
                    name.StartsWith("virbr", StringComparison.Ordinal) ||
                    name.StartsWith("tun", StringComparison.Ordinal) ||
                    name.StartsWith("tap", StringComparison.Ordinal)) continue;
                // The device entry counts whether it resolves as a directory or as a file.
                if (!Directory.Exists(Path.Combine(iface, "device")) && !File.Exists(Path.Combine(iface, "device"))) continue;
                var addrPath = Path.Combine(iface, "address");
                if (File.Exists(addrPath))
                {
                    var v = File.ReadAllText(addrPath).Trim();
                    // An all-zero address is treated as no address, and the scan moves on to the
                    // next interface.
                    if (!string.IsNullOrEmpty(v) && v != "00:00:00:00:00:00") return v;
                }
            }
            // Fall back to any non-loopback interface.
            foreach (var iface in Directory.EnumerateDirectories(netRoot).OrderBy(p => p))
            {
                var name = Path.GetFileName(iface);
                if (name == "lo") continue;
                var addrPath = Path.Combine(iface, "address");
                if (File.Exists(addrPath))
                {
                    var v = File.ReadAllText(addrPath).Trim();
                    if (!string.IsNullOrEmpty(v) && v != "00:00:00:00:00:00") return v;
                }
            }
            return string.Empty;
        }
    }
}
