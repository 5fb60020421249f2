/*
 * Encrypts and decrypts stored license blobs under a per-SKU seed. On Windows it uses
 * ProtectedData with machine scope and the seed bytes as entropy. Elsewhere it uses AES-256-CBC
 * with a random IV and an HMAC-SHA256 tag over the IV and ciphertext, with both keys derived from
 * the seed and a random 32-byte secret kept in the store directory. A blob written by one branch
 * cannot be read by the other.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;

namespace Selriria.Licensing.Storage
{
    internal static class PlatformCipher
    {
        /// <summary>
        /// AES block size; the IV fills the first 16 bytes of every blob.
        /// </summary>
        private const int IvLength = 16;
        /// <summary>
        /// HMAC-SHA256 output size, also used as the length of the directory secret.
        /// </summary>
        private const int MacLength = 32;
        /// <summary>
        /// Native chmod from libc, called only on non-Windows systems to restrict the secret file.
        /// </summary>
        [DllImport("libc", EntryPoint = "chmod", SetLastError = true)]
        private static extern int NativeChmod(string path, int mode);

        public static byte[] Protect(byte[] plain, string seed, string storeDir)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return ProtectedData.Protect(plain, Encoding.UTF8.GetBytes(seed), DataProtectionScope.LocalMachine);
            return AesProtect(plain, seed, storeDir);
        }

        public static byte[] Unprotect(byte[] cipher, string seed, string storeDir)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return ProtectedData.Unprotect(cipher, Encoding.UTF8.GetBytes(seed), DataProtectionScope.LocalMachine);
            return AesUnprotect(cipher, seed, storeDir);
        }

        // Format: iv(16) || ct(mod 16) || hmac-sha256(32)
        private static byte[] AesProtect(byte[] plain, string seed, string storeDir)
        {
            var (aesKey, macKey) = DeriveKeys(seed, storeDir);
            using var aes = Aes.Create();
            aes.Key = aesKey; aes.Mode = CipherMode.CBC; aes.Padding = PaddingMode.PKCS7;
            // A fresh IV per call makes repeated saves of the same token produce different blobs.
            aes.GenerateIV();
            using var encryptor = aes.CreateEncryptor();
            var ciphertext = encryptor.TransformFinalBlock(plain, 0, plain.Length);
            // Size example: a 300-byte token pads to 304 ciphertext bytes, giving 16 + 304 + 32 =
            // 352 bytes in total.
            var combined = new byte[IvLength + ciphertext.Length + MacLength];
            Buffer.BlockCopy(aes.IV, 0, combined, 0, IvLength);
            Buffer.BlockCopy(ciphertext, 0, combined, IvLength, ciphertext.Length);
            using var hmac = new HMACSHA256(macKey);
            // The tag also covers the IV, so a change to either the IV or the ciphertext is
            // detected.
            var mac = hmac.ComputeHash(combined, 0, IvLength + ciphertext.Length);
            Buffer.BlockCopy(mac, 0, combined, IvLength + ciphertext.Length, MacLength);
            return combined;
        }

        private static byte[] AesUnprotect(byte[] cipher, string seed, string storeDir)
        {
            // Anything shorter than 48 bytes cannot hold an IV and a tag, so it is reported as an
            // authentication failure.
            if (cipher.Length < IvLength + MacLength)
                throw new CryptographicException("Ciphertext failed authentication.");

            var (aesKey, macKey) = DeriveKeys(seed, storeDir);
            var ctLength = cipher.Length - MacLength;
            using var hmac = new HMACSHA256(macKey);
            // The tag is checked over the IV and ciphertext before any decryption, so altered data
            // never reaches the padding check.
            var expected = hmac.ComputeHash(cipher, 0, ctLength);
            var actual = new byte[MacLength];
            Buffer.BlockCopy(cipher, ctLength, actual, 0, MacLength);
            if (!FixedTimeEquals(expected, actual))
                throw new CryptographicException("Ciphertext failed authentication.");

            var iv = new byte[IvLength];
            Buffer.BlockCopy(cipher, 0, iv, 0, IvLength);
            // Despite its name, this is the ciphertext length between the IV and the tag; the
            // decryptor then strips the PKCS7 padding from it.
            var plainLength = ctLength - IvLength;

            using var aes = Aes.Create();
            aes.Key = aesKey;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.IV = iv;
            using var decryptor = aes.CreateDecryptor();
            return decryptor.TransformFinalBlock(cipher, IvLength, plainLength);
        }

        private static bool FixedTimeEquals(byte[] a, byte[] b)
        {
            // Every byte pair is XORed and ORed into diff without an early exit, so timing does
            // not reveal where the tags differ.
            if (a.Length != b.Length) return false;
            var diff = 0;
            for (var i = 0; i < a.Length; i++)
                diff |= a[i] ^ b[i];
            return diff == 0;
        }

        private static (byte[] AesKey, byte[] MacKey) DeriveKeys(string seed, string storeDir)
        {
            // Both keys are HMAC-SHA256(secret, seed + label) with distinct enc and mac labels,
            // giving two independent 32-byte keys. Changing the labels, the seed or the secret
            // makes existing blobs fail authentication.
            var secret = LoadOrCreateSecret(storeDir);
            using var h = new HMACSHA256(secret);
            var aes = h.ComputeHash(Encoding.UTF8.GetBytes(seed + "|enc|selriria-licensing-v1"));
            using var h2 = new HMACSHA256(secret);
            var mac = h2.ComputeHash(Encoding.UTF8.GetBytes(seed + "|mac|selriria-licensing-v1"));
            return (aes, mac);
        }

        private static byte[] LoadOrCreateSecret(string storeDir)
        {
            // The secret is re-read from disk on every protect or unprotect call.
            Directory.CreateDirectory(storeDir);
            var path = Path.Combine(storeDir, ".cipher-secret");
            if (File.Exists(path))
            {
                var existing = File.ReadAllBytes(path);
                // A missing secret, or one of the wrong length, is replaced with 32 new random
                // bytes. Blobs encrypted under the old secret then no longer authenticate.
                if (existing.Length == MacLength) return existing;
            }
            var fresh = new byte[MacLength];
            using var rng = RandomNumberGenerator.Create();
            rng.GetBytes(fresh);
            File.WriteAllBytes(path, fresh);
            TrySetOwnerOnlyPermissions(path);
            return fresh;
        }

        private static void TrySetOwnerOnlyPermissions(string path)
        {
            try
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return;
                // 0x180 equals octal 0600, which is read and write for the owner only. This is
                // best effort: the return code is not inspected and exceptions are swallowed, so
                // the file may keep its default permissions.
                NativeChmod(path, 0x180); // 0600
            }
            catch { }
        }
    }
}
