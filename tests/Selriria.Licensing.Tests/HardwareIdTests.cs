/*
 * Checks the hardware fingerprint three ways: the built probe program run with --quiet must print
 * the fingerprint a licensing client computes, the Linux provider must pick CPU, board and MAC
 * values from a fake /proc and /sys tree under a temp directory, and the hasher must normalise its
 * inputs and give leave-one-out hashes that each ignore one component.
 */
using System.Diagnostics;
using Selriria.HardwareId;
using Selriria.Licensing.Hardware;
using Xunit;

namespace Selriria.Licensing.Tests;

public class HardwareIdTests
{
    [Fact]
    public void QuietProgramPrintsTheClientsFingerprint()
    {
        // The built 006 program, run as a user runs it.
        var dll = typeof(HardwareIdProbe).Assembly.Location;
        // The probe's built assembly is started through dotnet as a child process with its
        // standard output captured.
        using var p = Process.Start(new ProcessStartInfo("dotnet") { ArgumentList = { dll, "--quiet" }, RedirectStandardOutput = true })!;
        // Reading all output before WaitForExit keeps a full stdout pipe from stalling the child.
        var output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();

        // The client uses a fresh store directory and an arbitrary SKU, so a match shows the
        // fingerprint depends on neither.
        var expected = Helpers.Client(Helpers.TempDir(), "sku").GetFingerprint();
        Assert.Equal(0, p.ExitCode);
        Assert.Equal(expected + Environment.NewLine, output);
        // 26 characters from digits and upper-case letters without I, L, O and U.
        Assert.Matches("^[0-9A-HJKMNP-TV-Z]{26}$", expected);
    }

    [Fact]
    public void LinuxProviderReadsCpuBoardAndMacByItsRules()
    {
        // Stands in for the file system root; the provider reads every path relative to it.
        var root = Helpers.TempDir();
        void Write(string path, string text)
        {
            var full = Path.Combine(root, path);
            Directory.CreateDirectory(Path.GetDirectoryName(full)!);
            File.WriteAllText(full, text);
        }
        // A device subfolder marks a card as physical; cards without one can only be picked by the
        // fallback pass.
        void Nic(string name, string mac, bool physical)
        {
            Write($"sys/class/net/{name}/address", mac + "\n");
            if (physical) Directory.CreateDirectory(Path.Combine(root, "sys/class/net", name, "device"));
        }
        // Two processors, but only the first block's vendor, model name, family, model and
        // stepping make up the CPU value, joined by '|'.
        Write("proc/cpuinfo",
            "processor\t: 0\nvendor_id\t: GenuineIntel\ncpu family\t: 6\nmodel\t\t: 85\nmodel name\t: Xeon\nstepping\t: 4\n\n" +
            "processor\t: 1\nvendor_id\t: AuthenticAMD\ncpu family\t: 23\nmodel\t\t: 1\nmodel name\t: EPYC\nstepping\t: 2\n");
        Write("sys/class/dmi/id/board_serial", "  \n");
        Write("sys/class/dmi/id/product_uuid", "UUID-1\n");
        // lo and wlan0 get no device folder, so only docker0, eth0 and eth1 take part in the
        // physical pass.
        Nic("docker0", "02:42:00:00:00:01", physical: true);
        Nic("eth0", "00:00:00:00:00:00", physical: true);
        Nic("eth1", "aa:bb:cc:dd:ee:01", physical: true);
        Nic("lo", "11:11:11:11:11:11", physical: false);
        Nic("wlan0", "aa:bb:cc:dd:ee:02", physical: false);
        var provider = new LinuxHardwareFingerprintProvider(root);

        var c = provider.Collect();
        Assert.Equal("GenuineIntel|Xeon|6|85|4", c.Cpu);
        Assert.Equal("UUID-1", c.Mainboard);      // blank board_serial counts as absent
        Assert.Equal("aa:bb:cc:dd:ee:01", c.Mac); // physical pass skips docker0 and the zero MAC

        // A board serial with text takes precedence over the product UUID.
        Write("sys/class/dmi/id/board_serial", "BS-1\n");
        Assert.Equal("BS-1", provider.Collect().Mainboard);

        // No physical NIC left with a real address: the fallback pass takes the first non-loopback one.
        Directory.Delete(Path.Combine(root, "sys/class/net/eth1"), true);
        Assert.Equal("02:42:00:00:00:01", provider.Collect().Mac);
        Directory.Delete(Path.Combine(root, "sys/class/net/docker0"), true);
        // With docker0 gone the fallback passes over eth0's zero address and over lo, although
        // lo's address is non-zero, and takes wlan0.
        Assert.Equal("aa:bb:cc:dd:ee:02", provider.Collect().Mac);
    }

    [Fact]
    public void HashesNormaliseAndLeaveOneOutFollowsItsComponents()
    {
        // Case and the ':' and '-' separators are dropped before hashing, so "aa:bb-cc" and
        // "AABBCC" give one hash.
        Assert.Equal(FingerprintHasher.ComputeFull(new HardwareComponents("cpu", "mb", "aa:bb-cc")),
                     FingerprintHasher.ComputeFull(new HardwareComponents("CPU", "MB", "AABBCC")));

        // Each leave-one-out hash omits one component: changing only the CPU keeps NoCpu equal to
        // the original and changes NoMb and NoMac, and likewise for the other two.
        var a = FingerprintHasher.ComputeLeaveOneOut(new HardwareComponents("cpu", "mb", "mac"));
        var cpu = FingerprintHasher.ComputeLeaveOneOut(new HardwareComponents("cpu2", "mb", "mac"));
        var mb = FingerprintHasher.ComputeLeaveOneOut(new HardwareComponents("cpu", "mb2", "mac"));
        var mac = FingerprintHasher.ComputeLeaveOneOut(new HardwareComponents("cpu", "mb", "mac2"));
        Assert.Equal((a.NoCpu, false, false), (cpu.NoCpu, cpu.NoMb == a.NoMb, cpu.NoMac == a.NoMac));
        Assert.Equal((a.NoMb, false, false), (mb.NoMb, mb.NoCpu == a.NoCpu, mb.NoMac == a.NoMac));
        Assert.Equal((a.NoMac, false, false), (mac.NoMac, mac.NoCpu == a.NoCpu, mac.NoMb == a.NoMb));
    }
}
