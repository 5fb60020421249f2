using Selriria.Licensing.Hardware;

namespace Selriria.HardwareId;

/// <summary>
/// Berechnet die aktuelle Hardware-ID dieser Maschine mit der Fingerprint-Logik
/// der Lizenzierungsbibliothek.
/// </summary>
public static class HardwareIdProbe
{
    /// <summary>Die Hardware-ID, die angezeigt und von einem Kunden weitergeleitet wird.</summary>
    public static string Compute() =>
        FingerprintHasher.ComputeFull(HardwareFingerprintFactory.Default().Collect());
}
