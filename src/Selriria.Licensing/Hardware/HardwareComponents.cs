/*
 * Immutable holder for the three raw hardware identifiers, serialized to JSON as cpu, mainboard
 * and mac.
 */
using Newtonsoft.Json;

namespace Selriria.Licensing.Hardware
{
    public sealed class HardwareComponents
    {
        [JsonProperty("cpu")] public string Cpu { get; }
        [JsonProperty("mainboard")] public string Mainboard { get; }
        [JsonProperty("mac")] public string Mac { get; }

        [JsonConstructor]
        public HardwareComponents(string cpu, string mainboard, string mac)
        {
            // Nulls become empty strings, so hashing and serialization never see null.
            Cpu = cpu ?? string.Empty;
            Mainboard = mainboard ?? string.Empty;
            Mac = mac ?? string.Empty;
        }
    }
}
