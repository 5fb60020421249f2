/*
 * Checks FileLicenseStore: tokens are kept on disk per SKU and read back by a new store over the
 * same directory, and a stored file that is altered or copied under another SKU fails with
 * CryptographicException. A directory path that cannot be created makes Load give null and Save
 * throw.
 */
using System.Security.Cryptography;
using Selriria.Licensing.Storage;
using Xunit;

namespace Selriria.Licensing.Tests;

public class LicenseStoreTests
{
    [Fact]
    public async Task SavesLoadsAndDeletesPerSku()
    {
        var dir = Helpers.TempDir();
        var store = new FileLicenseStore(dir);
        store.Save("pro", "token-pro");
        await store.SaveAsync("lite", "token-lite", default);

        // A second instance reads what the first wrote, so tokens live on disk and the sync and
        // async calls share the same files.
        var reopened = new FileLicenseStore(dir);
        Assert.Equal("token-pro", reopened.Load("pro"));
        Assert.Equal("token-lite", await reopened.LoadAsync("lite", default));
        // An SKU never saved gives null.
        Assert.Null(reopened.Load("other"));

        // Deleting one SKU leaves the other's token in place.
        reopened.Delete("pro");
        Assert.Null(reopened.Load("pro"));
        Assert.Equal("token-lite", reopened.Load("lite"));
    }

    [Fact]
    public void TamperedOrForeignFileThrows()
    {
        var dir = Helpers.TempDir();
        var store = new FileLicenseStore(dir);
        store.Save("pro", "token-pro");
        // Each SKU has its own file, named after it with the .licblob extension.
        var file = Path.Combine(dir, "pro.licblob");
        // An unchanged copy under another SKU's name still fails to load, so a blob only opens for
        // the SKU it was saved under.
        File.Copy(file, Path.Combine(dir, "lite.licblob"));
        var bytes = File.ReadAllBytes(file);
        // Flipping a single bit at byte 20 is enough to make loading fail.
        bytes[20] ^= 1;
        File.WriteAllBytes(file, bytes);

        Assert.Throws<CryptographicException>(() => store.Load("pro"));
        Assert.Throws<CryptographicException>(() => store.Load("lite"));
    }

    [Fact]
    public void UnusableDirectoryLoadsNothingAndRefusesSave()
    {
        // Path of a file, so the store directory beneath it can never be created.
        var file = Helpers.TempDir();
        Directory.CreateDirectory(Path.GetDirectoryName(file)!);
        File.WriteAllText(file, "not a directory");
        var store = new FileLicenseStore(Path.Combine(file, "licenses"));

        // Load gives null while Save throws InvalidOperationException.
        Assert.Null(store.Load("pro"));
        Assert.Throws<InvalidOperationException>(() => store.Save("pro", "token"));
    }
}
