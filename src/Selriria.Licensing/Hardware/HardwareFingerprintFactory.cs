/*
 * Chooses the fingerprint provider for the running OS, testing Windows, then Linux, then macOS.
 * Any other platform gets PlatformNotSupportedException.
 */
using System;
using System.Runtime.InteropServices;

namespace Selriria.Licensing.Hardware
{
    public static class HardwareFingerprintFactory
    {
        public static IHardwareFingerprintProvider Default()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return new WindowsHardwareFingerprintProvider();
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux)) return new LinuxHardwareFingerprintProvider();
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return new MacHardwareFingerprintProvider();
            throw new PlatformNotSupportedException("Unsupported OS for hardware fingerprint.");
        }
    }
}
