/*
 * Persists one license token per product SKU as an encrypted file in a single directory, named
 * after the sanitized SKU with the .licblob extension. Tokens are UTF-8 encoded and passed through
 * PlatformCipher with the SKU as seed and the directory as key location. Reading therefore needs
 * the same SKU and directory that writing used. The directory is created once in the constructor.
 * If that fails, the store degrades instead of throwing: saves throw, loads return null and
 * deletes do nothing.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Selriria.Licensing.Storage
{
    public sealed class FileLicenseStore : ILicenseStore
    {
        private readonly string _dir;
        private readonly bool _nutzbar;   // Einmal angelegtes Verzeichnis muss für die gesamte Ausführung stabil bleiben.

        public FileLicenseStore(string directory)
        {
            _dir = directory;
            // Prüft/legt das Verzeichnis einmal (im Konstruktor); Schreiben
            // setzt voraus, dass dieses Verzeichnis existiert und beschreibbar ist.
            try
            {
                // This succeeds without effect when the directory already exists.
                Directory.CreateDirectory(_dir);
                _nutzbar = true;
            }
            catch (Exception ex)
            {
                // Nicht beschreibbar (z.B. read-only Systemdisk): Save wirft danach,
                // Delete ist no-op, Load -> null.
                _nutzbar = false;
                // The failure is only reported on standard error, so constructing the store never
                // throws because of directory problems.
                Console.Error.WriteLine(
                    "Selriria.Licensing: Lizenzverzeichnis '" + _dir + "' ist nicht nutzbar (" +
                    ex.GetType().Name + ": " + ex.Message + "). Es wird keine installierte Lizenz gefunden.");
            }
        }

        public static string DefaultDirectory
        {
            get
            {
                // A non-blank SELRIRIA_LICENSE_DIR overrides the platform default.
                var dir = Environment.GetEnvironmentVariable("SELRIRIA_LICENSE_DIR");
                if (!string.IsNullOrWhiteSpace(dir)) return dir;
                // CommonApplicationData on Windows, /var/lib elsewhere, each with
                // Selriria/Licenses appended.
                var root = Environment.OSVersion.Platform == PlatformID.Win32NT
                    ? Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                    : "/var/lib";
                // Every platform other than Win32NT, macOS included, ends up under
                // /var/lib/Selriria/Licenses.
                return Path.Combine(root, "Selriria", "Licenses");
            }
        }

        /// <summary>
        /// Guards both save paths so that writes to a directory that could not be created fail with
        /// a clear message.
        /// </summary>
        private void PruefeNutzbar()
        {
            if (!_nutzbar)
                throw new InvalidOperationException("Lizenzverzeichnis '" + _dir + "' ist nicht beschreibbar - Lizenz kann nicht gespeichert werden.");
        }

        public void Save(string productSku, string jwt)
        {
            PruefeNutzbar();
            var plain = Encoding.UTF8.GetBytes(jwt);
            // The SKU is both the file name and the cipher seed, so a blob renamed to another
            // SKU's file fails to decrypt.
            var cipher = PlatformCipher.Protect(plain, productSku, _dir);
            File.WriteAllBytes(GetPath(productSku), cipher);
        }

        public string? Load(string productSku)
        {
            if (!_nutzbar) return null;   // Lese-bereit-Store ohne beschreibbares Verzeichnis: keine Lizenz.
            var path = GetPath(productSku);
            if (!File.Exists(path)) return null;
            var cipher = File.ReadAllBytes(path);
            // A tampered blob, or one written under another SKU or secret, throws
            // CryptographicException here, and that exception is not caught.
            var plain = PlatformCipher.Unprotect(cipher, productSku, _dir);
            return Encoding.UTF8.GetString(plain);
        }

        /// <summary>
        /// This is a no-op when the store is unusable or the file does not exist.
        /// </summary>
        public void Delete(string productSku) { if (_nutzbar && File.Exists(GetPath(productSku))) File.Delete(GetPath(productSku)); }

        public async Task SaveAsync(string productSku, string jwt, CancellationToken ct)
        {
            PruefeNutzbar();
            var plain = Encoding.UTF8.GetBytes(jwt);
            // Encryption runs synchronously on the caller's thread. Only the file write moves to
            // the thread pool, and the token can cancel only before that write starts.
            var cipher = PlatformCipher.Protect(plain, productSku, _dir);
            await Task.Run(() => File.WriteAllBytes(GetPath(productSku), cipher), ct).ConfigureAwait(false);
        }

        public async Task<string?> LoadAsync(string productSku, CancellationToken ct)
        {
            if (!_nutzbar) return null;   // Lese-bereit-Store ohne beschreibbares Verzeichnis: keine Lizenz.
            var path = GetPath(productSku);
            if (!File.Exists(path)) return null;
            // Only the read is offloaded; decryption runs afterwards on the continuation.
            var cipher = await Task.Run(() => File.ReadAllBytes(path), ct).ConfigureAwait(false);
            var plain = PlatformCipher.Unprotect(cipher, productSku, _dir);
            return Encoding.UTF8.GetString(plain);
        }

        /// <summary>
        /// Runs the synchronous Delete and returns an already completed task.
        /// </summary>
        public Task DeleteAsync(string productSku, CancellationToken ct) { Delete(productSku); return Task.CompletedTask; }

        private string GetPath(string productSku)
        {
            var safe = Sanitize(productSku);
            return Path.Combine(_dir, safe + ".licblob");
        }

        private static string Sanitize(string s)
        {
            var sb = new StringBuilder(s.Length);
            foreach (char c in s)
                sb.Append(char.IsLetterOrDigit(c) || c == '.' || c == '-' || c == '_' ? c : '_');
            return sb.ToString();
        }
    }
}
