/*
 * Interface whose one method gathers a HardwareComponents snapshot, letting implementations vary.
 */
namespace Selriria.Licensing.Hardware;

public interface IHardwareFingerprintProvider
{
    HardwareComponents Collect();
}
