using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Selriria.Licensing.Hardware
{
    /// <summary>
    /// Every helper returns an empty string rather than throwing, so a tool that fails or is
    /// missing only blanks its one component.
    /// </summary>
    public sealed class MacHardwareFingerprintProvider : IHardwareFingerprintProvider
    {
        public HardwareComponents Collect() =>
            new HardwareComponents(Sysctl("machdep.cpu.brand_string"), IoregUuid(), FirstMac());

        private static string Sysctl(string key) => Exec("/usr/sbin/sysctl", "-n " + key).Trim();

        private static string IoregUuid()
        {
            var output = Exec("/usr/sbin/ioreg", "-rd1 -c IOPlatformExpertDevice");
            // Takes the quoted value after "IOPlatformUUID" =, allowing any whitespace around the
            // equals sign.
            var m = Regex.Match(output, "\"IOPlatformUUID\"\\s*=\\s*\"([^\"]+)\"");
            return m.Success ? m.Groups[1].Value : string.Empty;
        }

        private static string FirstMac()
        {
            var output = Exec("/usr/sbin/networksetup", "-listallhardwareports");
            var lines = output.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                // Only ports whose device name starts with "en" are considered, and the address
                // must be on the line straight after the Device line.
                if (lines[i].StartsWith("Device: en", StringComparison.Ordinal) && i + 1 < lines.Length)
                {
                    var m = Regex.Match(lines[i + 1], @"Ethernet Address:\s*([0-9A-Fa-f:]+)");
                    // A port that has no address reports "(null)" in place of one, and such ports
                    // are skipped.
                    if (m.Success && m.Groups[1].Value != "(null)") return m.Groups[1].Value;
                }
            }
            return string.Empty;
        }

        private static string Exec(string fileName, string args)
        {
            try
            {
                var psi = new ProcessStartInfo(fileName, args)
                {
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                using (var p = Process.Start(psi))
                {
                    if (p == null) return string.Empty;
                    // Read stdout concurrently with the wait so a large
                    // output doesn't deadlock when it fills the pipe buffer
                    // and the child blocks on write().
                    var readTask = System.Threading.Tasks.Task.Run(() => p.StandardOutput.ReadToEnd());
                    // Children that take longer than two seconds are killed and give an empty
                    // result; Kill can throw if the process has already exited.
                    if (!p.WaitForExit(2000))
                    {
                        try { p.Kill(); } catch { }
                        return string.Empty;
                    }
                    // Bound the wait so a leaked-pipe descendant can't hang
                    // the call; WaitForExit guarantees the pipe is normally
                    // closed by now, so readTask is almost always already done.
                    return readTask.Wait(500) ? readTask.Result : string.Empty;
                }
            }
            catch { return string.Empty; }
        }
    }
}
