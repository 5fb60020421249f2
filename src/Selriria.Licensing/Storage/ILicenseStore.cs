/*
 * Per-product storage contract for JWT strings keyed by SKU, in asynchronous and synchronous
 * forms.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Selriria.Licensing.Storage;

public interface ILicenseStore
{
    Task SaveAsync(string productSku, string jwt, CancellationToken ct);
    /// <summary>
    /// A nullable result allows for no stored token.
    /// </summary>
    Task<string?> LoadAsync(string productSku, CancellationToken ct);
    Task DeleteAsync(string productSku, CancellationToken ct);
    void Save(string productSku, string jwt);
    string? Load(string productSku);
    void Delete(string productSku);
}
